/*
 * Scrolls the renderer's texture a quarter width every 0.1 s, so four steps cover one full texture
 * width.
 */
using UnityEngine;

[System.Serializable]
public class Flutter : MonoBehaviour {
    public void flutter() {

        renderer.material.mainTextureOffset = renderer.material.mainTextureOffset + new Vector2 (0.25f, 0);
    }

    public void Awake() {
    InvokeRepeating ("flutter", 0.1f, 0.1f);
    }
}
