/*
 * Shows an on-screen launcher with a running FPS readout that opens a settings window, and applies
 * the chosen rendering, terrain, music, minimap and name options to the scene. Start caches the
 * scene's skybox and starts getPrefs. getPrefs waits for PlayerPrefsx to finish loading, reads
 * each stored flag and then calls updatePrefs. OnGUI re-runs setWindow whenever the screen size
 * changes, averages the frame rate, and draws either the launcher or the window, whose contents
 * come from showDialog. Each toggle in showDialog saves its flag and calls updatePrefs, which
 * pushes all current flags onto the music source, minimap camera, emitters, trails, fog, skybox
 * and active terrain.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RenderingSettings : MonoBehaviour
 {
    //allows the player to open and close a window to adjust rendering settings of the game
     public bool showBox;
     public GUISkin skin;
     public int buttonOrigin = 1;//shows where the from the buttonPosition is set from, from 1 - 8, 1 being top left
     public Vector2 buttonSize;
     public Vector2 buttonPosition;
     /// <summary>
     /// buttonPosition shifted by the screen-relative origin chosen in buttonOrigin; recomputed by
     /// setWindow and used to place both buttons and the window.
     /// </summary>
     private Vector2 buttonPositionTemp;
     public Vector2 windowPosition;//30 on y value to account for buttonSize
     public bool simplified = false;//if simplified the fps counter / button to open window is hidden
     public AudioSource gameMusic;
     

     /// <summary>
     /// Seconds between FPS readout refreshes; accum, frames and timeleft hold the running sums for
     /// the current interval.
     /// </summary>
     public int fpsUpdateInterval = 5;
     float accum   = 0f;
     int frames = 0;
     float timeleft = 0f;
     float fps;

     /// <summary>
     /// Passed to GUI.Window and replaced by its return value each frame, so a dragged window keeps
     /// its new place until setWindow rebuilds it.
     /// </summary>
     Rect window = new Rect();
     
     //settings
     bool useSkybox = true;
     /// <summary>
     /// Skybox material kept so it can be put back after Render Stars has turned the skybox off.
     /// </summary>
     Material usedSkybox;
     bool useFog = true;
     bool useParticles = true;
     bool useTrails = true;
     bool useMinimap = true;
     bool foliage = true;
     bool terrainQuality = true;
     bool terrainDetail = true;
     bool terrainLighting = false;
     bool useMusic = true;
     public bool showNames = true;

     /// <summary>
     /// 0 means no preset; 1 (Quality) and 2 (Speed) are set by the preset buttons and consumed by
     /// the toggle blocks during the same showDialog call.
     /// </summary>
     int preset;

     public IEnumerator getPrefs()
     {
         // Polls once per frame until PlayerPrefsx reports it has loaded, so the stored flags are
         // not read too early.
         while(PlayerPrefsx.loaded == false)
         {
             yield return null;
         }
         
         useMusic = PlayerPrefsx.GetBool("useMusic", true);
         useSkybox = PlayerPrefsx.GetBool("useSkybox", true);
         useFog = PlayerPrefsx.GetBool("useFog", true);
         useParticles = PlayerPrefsx.GetBool("useParticles", true);
         useTrails = PlayerPrefsx.GetBool("useTrails", true);
         useMinimap = PlayerPrefsx.GetBool("useMinimap", true);
         foliage = PlayerPrefsx.GetBool("foliage", true);
         terrainQuality = PlayerPrefsx.GetBool("terrainQuality", true);
         terrainDetail = PlayerPrefsx.GetBool("terrainDetail", true);
         terrainLighting = PlayerPrefsx.GetBool("terrainLighting", false);
         showNames = PlayerPrefsx.GetBool("showNames", true);

         // Applies all loaded flags to the scene in one pass.
         updatePrefs();
     }

	void Start ()
     {
		// Captured before getPrefs can reach updatePrefs, which may set RenderSettings.skybox to
		// null.
		usedSkybox = RenderSettings.skybox;
        StartCoroutine(getPrefs());
        setWindow();
	}
     /// <summary>
     /// Screen size at the last setWindow call; OnGUI compares it with the current size to detect a
     /// resize.
     /// </summary>
     int windowWidth;
     int windowHeight;
     void OnGUI()
     {
         if(windowWidth != Screen.width || windowHeight != Screen.height)
             setWindow();

         // Always drawn 50 pixels in from the bottom-right corner; it hides or shows everything
         // below, and the FPS average is only gathered while not simplified.
         if(GUI.Button(new Rect(Screen.width - 50,Screen.height - 50,40,40), simplified ? "<<" : ">>"))
             simplified = !simplified;

         if(!simplified)
         {
       
         // OnGUI runs for several events per frame, so samples are taken only on Repaint to count
         // each frame once; the deltaTime check avoids dividing by zero.
         if(Event.current.type == EventType.Repaint && Time.deltaTime > 0)
         {
             timeleft -= Time.deltaTime;
             // Adds the instantaneous frame rate. Example: with timeScale 1 and deltaTime 0.02
             // each frame adds 50, so after a 5 second interval of 250 frames accum is 12500 and
             // fps becomes 12500 / 250 = 50.
             accum += Time.timeScale/Time.deltaTime;
             ++frames;
         }
 
         if( timeleft <= 0.0 )
         {
             fps = (accum/frames);
             // Restarts the interval, so the readout only changes once every fpsUpdateInterval
             // seconds.
             timeleft = fpsUpdateInterval;
             accum = 0.0f;
             frames = 0;
         }
        
         // Sits at the resolved button position, with the launcher 30 pixels below it.
         if(GUI.Button(new Rect(buttonPositionTemp.x, buttonPositionTemp.y, buttonSize.x, 20), (Screen.fullScreen ? "Exit" : "Enter") + " Fullscreen"))
             Screen.fullScreen = !Screen.fullScreen;
     
         if(showBox == false)
         {
             // Below 20 FPS the launcher grows to 120 pixels tall and asks the player to lower
             // settings; otherwise it is a 35 pixel button showing the readout.
             if(fps < 20)
             {
                if(GUI.Button(new Rect(buttonPositionTemp.x, buttonPositionTemp.y + 30, buttonSize.x, 120), "Low Framerate: " + fps.ToString("f0") + " FPS\n\nYour game is running slow. \nPlease click this button\nand turn off some rendering\nsettings to speed it up!"))
                    showBox = true;
             }
             else
             {
                if(GUI.Button(new Rect(buttonPositionTemp.x, buttonPositionTemp.y + 30, buttonSize.x, 35), "Game Settings:\n" + fps.ToString("f0") + " FPS"))
                    showBox = true;
             }  
         }
         else//show window
         {
             // Set before GUI.Window so showDialog draws with this skin and can look up its
             // close_button style.
             GUI.skin = skin;
             // Window id is fixed at 2; showDialog is called back to fill in the window's
             // contents.
             window = GUI.Window (2, window, showDialog, "Settings: " + fps.ToString("f0") + " FPS");
         }
         }
     }
     
     public void showDialog(int id)
     {
         // The close button is sized to the background texture of the skin's close_button style.
         GUIStyle close = GUI.skin.GetStyle("close_button");
         if(GUI.Button(new Rect(4, 4, close.normal.background.width, close.normal.background.height), "", "close_button"))
             showBox = false;
         
         GUILayout.BeginHorizontal();
         // Only stores the preset and reapplies the current flags; the flags themselves change in
         // the toggle blocks below during this same call.
         if(GUILayout.Button("Quality"))
         {
             preset = 1;
             updatePrefs();
         }
         if(GUILayout.Button("Speed"))
         {
             preset = 2;
             updatePrefs();
         }
          GUILayout.EndHorizontal();
          
         GUILayout.Space(10);
         
         // GUILayout.Toggle returns the clicked state, so a mismatch means the player clicked and
         // the flag flips. A non-zero preset forces the block to run: preset 1 sets the flag true
         // and preset 2 sets it false. The toggles below follow the same pattern.
         if(GUILayout.Toggle(useMusic, "Play Music") != useMusic || preset != 0)
         {
             if(preset != 0)
                 useMusic = (preset == 2 ? false : true);
             else
                 useMusic = !useMusic;
             
             // Saved under the same key getPrefs reads, so the choice is restored on the next
             // load.
             PlayerPrefsx.SetBool("useMusic", useMusic);
             updatePrefs();
         }
         if(GUILayout.Toggle(useMinimap, "Display Minimap") != useMinimap || preset != 0)
         {
             if(preset != 0)
                 useMinimap = (preset == 2 ? false : true);
             else
                 useMinimap = (useMinimap ? false : true);
             
             PlayerPrefsx.SetBool("useMinimap", useMinimap);
             updatePrefs();
         }
          if(GUILayout.Toggle(showNames, "Names Always Visible") != showNames || preset != 0)
         {
             if(preset != 0)
                 showNames = (preset == 2 ? false : true);
             else
                 showNames = (showNames ? false : true);
             
             PlayerPrefsx.SetBool("showNames", showNames);
             updatePrefs();
         }
         

         GUILayout.Space(10);
         GUILayout.Label("Rendering:");
         if(GUILayout.Toggle(useParticles, "Render Particles") != useParticles || preset != 0)
         {
             if(preset != 0)
                 useParticles = (preset == 2 ? false : true);
             else
                 useParticles = (useParticles ? false : true);
             
             PlayerPrefsx.SetBool("useParticles", useParticles);
             updatePrefs();
         }
         if(GUILayout.Toggle(useTrails, "Render Trails") != useTrails || preset != 0)
         {
             if(preset != 0)
                 useTrails = (preset == 2 ? false : true);
             else
                 useTrails = (useTrails ? false : true);
             
             PlayerPrefsx.SetBool("useTrails", useTrails);
             updatePrefs();
         }
         if(GUILayout.Toggle(useFog, "Render Fog") != useFog  || preset != 0)
         {
             if(preset != 0)
                 useFog = (preset == 2 ? false : true);
             else
                 useFog = (useFog ? false : true);
             
             PlayerPrefsx.SetBool("useFog", useFog);
             updatePrefs();
         }
         if(GUILayout.Toggle(foliage, "Render Foliage") != foliage || preset != 0)
         {
             if(preset != 0)
                 foliage = (preset == 2 ? false : true);
             else
                 foliage = (foliage ? false : true);
             
             PlayerPrefsx.SetBool("foliage", foliage);
             updatePrefs();
         }
         if(GUILayout.Toggle(useSkybox, "Render Stars") != useSkybox || preset != 0)
         {
             if(preset != 0)
                 useSkybox = (preset == 2 ? false : true);
             else
                 useSkybox = (useSkybox ? false : true);
             
             PlayerPrefsx.SetBool("useSkybox", useSkybox);
             updatePrefs();
         }
         GUILayout.Space(10);

         GUILayout.Label("Terrain:");
         if(GUILayout.Toggle(terrainDetail, "Detailed Terrain") != terrainDetail || preset != 0)
         {
             if(preset != 0)
                 terrainDetail = (preset == 2 ? false : true);
             else
                 terrainDetail = (terrainDetail ? false : true);
             
             PlayerPrefsx.SetBool("terrainDetail", terrainDetail);
             updatePrefs();
         }
         if(GUILayout.Toggle(terrainQuality, "Quality Terrain") != terrainQuality || preset != 0)
         {
             if(preset != 0)
                 terrainQuality = (preset == 2 ? false : true);
             else
                 terrainQuality = (terrainQuality ? false : true);
             
             PlayerPrefsx.SetBool("terrainQuality", terrainQuality);
             updatePrefs();
         }
         // Unlike the other toggles, either preset turns Advanced Lighting off.
         if(GUILayout.Toggle(terrainLighting, "Advanced Lighting") != terrainLighting || preset != 0)
         {
             if(preset != 0)
                 terrainLighting = false;
             else
                 terrainLighting = (terrainLighting ? false : true);
                 
             PlayerPrefsx.SetBool("terrainLighting", terrainLighting);
             updatePrefs();
         }

         // Cleared only after every toggle block has seen it, so a preset applies once per click.
         if(preset != 0)
             preset = 0;
     }
     
     /// <summary>
     /// Resolves buttonPosition against the chosen screen origin, records the screen size and
     /// rebuilds the window rect. Origin 1 or any value outside 2 to 8 leaves the position
     /// unchanged. Example: origin 4 with buttonPosition (-180, -200) on an 800 by 600 screen gives
     /// (620, 400).
     /// </summary>
     public void setWindow()
     {
         buttonPositionTemp = buttonPosition;
         
         windowWidth = Screen.width;
         windowHeight = Screen.height;
         
         if(buttonOrigin == 1)//1 default position
         {
             
         }
         else if(buttonOrigin == 2)//2 right
         {
             buttonPositionTemp.x += Screen.width;
         }
         else if(buttonOrigin == 3)//3 bottom
         {
             buttonPositionTemp.y += Screen.height;
         }
         else if(buttonOrigin == 4)//4 bottom right
         {
             buttonPositionTemp.x += Screen.width;
             buttonPositionTemp.y += Screen.height;
         }
         else if(buttonOrigin == 5)//5 default half x
         {
             buttonPositionTemp.x += Screen.width * 0.5f;
         }
         else if(buttonOrigin == 6)//6 default half y
         {
             buttonPositionTemp.y += Screen.height * 0.5f;
         }
         else if(buttonOrigin == 7)//7 right half
         {
             buttonPositionTemp.x += Screen.width;
             buttonPositionTemp.y += Screen.height * 0.5f;
         }
         else if(buttonOrigin == 8)//8 bottom half
         {
             buttonPositionTemp.x += Screen.width * 0.5f;
             buttonPositionTemp.y += Screen.height;
         }
         
         // The window is 170 by 320, placed windowPosition away from the resolved button position
         // plus 30 pixels down, below the fullscreen button.
         window = new Rect(buttonPositionTemp.x + windowPosition.x, buttonPositionTemp.y + windowPosition.y + 30, 170, 320);
     }
     
     /// <summary>
     /// Each call sets every target from the full set of flags, so a single toggle click reapplies
     /// all of them.
     /// </summary>
     public void updatePrefs()
     {
         if(useMusic == true)
             gameMusic.volume = 1;
         else
             gameMusic.volume = 0;
         
         // Finds the minimap by the object name MiniMap and turns its camera on or off.
         GameObject.Find("MiniMap").camera.enabled = useMinimap;
         
         // Scans every active GameObject; only those with a ParticleEmitter have their emit flag
         // set.
         foreach(GameObject m in Object.FindObjectsOfType(typeof(GameObject)))
         {
             if(m.GetComponent(typeof(ParticleEmitter)))
             {
                 ((ParticleEmitter)m.GetComponent(typeof(ParticleEmitter))).emit = useParticles;
             }
         }
         
         // A second full scan, this time enabling or disabling each TrailRenderer.
         foreach(GameObject m in Object.FindObjectsOfType(typeof(GameObject)))
         {
             if(m.GetComponent(typeof(TrailRenderer)))
             {
                 ((TrailRenderer)m.GetComponent(typeof(TrailRenderer))).enabled = useTrails;
             }

         }
         
         RenderSettings.fog = useFog;
         
         if(foliage == true)
         {
             // With foliage on, detail objects draw out to 200 units and trees to 500; with it
             // off, both distances are 0, so none are drawn.
             Terrain.activeTerrain.detailObjectDistance = 200;//(detail) also renders grass
             Terrain.activeTerrain.treeDistance = 500;//(tree)
         }
         else
         {
             Terrain.activeTerrain.detailObjectDistance = 0;//(detail) also renders grass
             Terrain.activeTerrain.treeDistance = 0;//(tree)
         }
         
         if(useSkybox == true)
             RenderSettings.skybox = usedSkybox;
         else 
             RenderSettings.skybox = null;

         // Detailed terrain keeps full textures out to 1000 units instead of switching to the
         // basemap. The useLightmap value set here is overwritten by the terrainLighting block,
         // which runs last.
         if(terrainDetail == true)
         {
             Terrain.activeTerrain.useLightmap = false;
             Terrain.activeTerrain.basemapDistance = 1000;
             //terrain texture LOD distance, use to adjust the detailing on terrain textures
         }
         else
         {
             Terrain.activeTerrain.useLightmap = true;
             Terrain.activeTerrain.basemapDistance = 0;
         }
         
         if(terrainQuality == true)
         {
             Terrain.activeTerrain.heightmapMaximumLOD = 0;//controls terrain level of detail (0 = highest LOD)
             Terrain.activeTerrain.heightmapPixelError = 15;//controls terrain bumpiness or hills (1 being the highest quality)
         }
         else
         {
             Terrain.activeTerrain.heightmapMaximumLOD = 1;//controls terrain level of detail
             Terrain.activeTerrain.heightmapPixelError = 200;//controls terrain bumpiness or hills
         }

         if(terrainLighting == true)
             Terrain.activeTerrain.useLightmap = false;//(CPU intensive) calculates how much light should be on a terrain at runtime
         else
             Terrain.activeTerrain.useLightmap = true;//(mildly CPU intensive) calculates how much light should be on a terrain when baking the lightmapping image (pre loaded)
     }
    
}
