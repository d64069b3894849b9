/*
 * Each frame, copies the total score from the levelsMaster component on levelMaster and splits it
 * into hundreds, tens and ones digits with integer arithmetic. Once gameover is set, each digit
 * picks a cell on its own material by setting mainTextureOffset. Offsets step by eighths across
 * and halves down. Digits 1 to 8 sit in order on the row at y 0.5, and 9 and 0 sit on the row at y
 * 0. The digits are recomputed every frame whether gameover is set or not.
 */
using System;
using UnityEngine;

[System.Serializable]
public class score : MonoBehaviour
{
    /// <summary>
    /// Overwritten every frame from levelsMaster, so any value set elsewhere lasts only until the
    /// next Update.
    /// </summary>
    public int points = 0;
    public GameObject levelMaster;
    
    public int onesP = 0;
    public int tensP = 0;
    public int hundsP = 0;
    
    /// <summary>
    /// Working values for the digit split. They are rewritten every frame.
    /// </summary>
    public int mathHund = 0;
    public int mathTen = 0;
    public int mathComb = 0;
    
    public Material onesG;
    
    public Material tensG;
    
    public Material hundsG;
    
    /// <summary>
    /// Nothing in this class sets this field, so another component or the inspector must turn on
    /// the digit display.
    /// </summary>
    public bool gameover = false;
    public void  Update (){
        points = levelMaster.GetComponent<levelsMaster>().totalScore;
        // Integer division drops the remainder. For 347, hundsP is 3 and mathHund is 300. At 1000
        // or more, hundsP goes above 9, no branch below matches, and the hundreds material keeps
        // its old offset.
        hundsP = points / 100;
        mathHund = hundsP * 100;
        // Takes the remainder below a hundred and divides it by ten: 347 - 300 = 47, so tensP is
        // 4.
        tensP = points - mathHund;
        tensP /= 10;
        mathTen = tensP * 10;
        mathComb = mathHund + mathTen;
        // The ones digit is what is left after removing hundreds and tens: 347 - 340 = 7.
        onesP = points - mathComb;
        // Material offsets change only here. Until gameover is set, the materials keep whatever
        // offsets they already had.
        if( gameover == true ) {
            // For digits 1 to 8, the x offset is (digit - 1) / 8. For example, 7 gives 6/8 on the
            // 0.5 row.
            if( onesP == 1 ) {
                onesG.mainTextureOffset = new Vector2( 0, (1.0F / 2) );
            }
            if( onesP == 2 ) {
                onesG.mainTextureOffset = new Vector2( (1.0F / 8), (1.0F / 2) );
            }
            if( onesP == 3 ) {
                onesG.mainTextureOffset = new Vector2( (2.0F / 8), (1.0F / 2) );
            }
            if( onesP == 4 ) {
                onesG.mainTextureOffset = new Vector2( (3.0F / 8), (1.0F / 2) );
            }
            if( onesP == 5 ) {
                onesG.mainTextureOffset = new Vector2( (4.0F / 8), (1.0F / 2) );
            }
            if( onesP == 6 ) {
                onesG.mainTextureOffset = new Vector2( (5.0F / 8), (1.0F / 2) );
            }
            if( onesP == 7 ) {
                onesG.mainTextureOffset = new Vector2( (6.0F / 8), (1.0F / 2) );
            }
            if( onesP == 8 ) {
                onesG.mainTextureOffset = new Vector2( (7.0F / 8), (1.0F / 2) );
            }
            if( onesP == 9 ) {
                // 9 wraps to the start of the other row at (0, 0), and 0 follows it at (1/8, 0).
                onesG.mainTextureOffset = new Vector2( 0, 0 );
            }
            if( onesP == 0 ) {
                onesG.mainTextureOffset = new Vector2( (1.0F / 8), 0 );
            }
            // The tens digit uses the same cell layout on its own material.
            if( tensP == 1 ) {
                tensG.mainTextureOffset = new Vector2( 0, (1.0F / 2) );
            }
            if( tensP == 2 ) {
                tensG.mainTextureOffset = new Vector2( (1.0F / 8), (1.0F / 2) );
            }
            if( tensP == 3 ) {
                tensG.mainTextureOffset = new Vector2( (2.0F / 8), (1.0F / 2) );
            }
            if( tensP == 4 ) {
                tensG.mainTextureOffset = new Vector2( (3.0F / 8), (1.0F / 2) );
            }
            if( tensP == 5 ) {
                tensG.mainTextureOffset = new Vector2( (4.0F / 8), (1.0F / 2) );
            }
            if( tensP == 6 ) {
                tensG.mainTextureOffset = new Vector2( (5.0F / 8), (1.0F / 2) );
            }
            if( tensP == 7 ) {
                tensG.mainTextureOffset = new Vector2( (6.0F / 8), (1.0F / 2) );
            }
            if( tensP == 8 ) {
                tensG.mainTextureOffset = new Vector2( (7.0F / 8), (1.0F / 2) );
            }
            if( tensP == 9 ) {
                tensG.mainTextureOffset = new Vector2( 0, 0 );
            }
            if( tensP == 0 ) {
                tensG.mainTextureOffset = new Vector2( (1.0F / 8), 0 );
            }
            // The hundreds digit works the same way. A score of 47 gives hundsP 0, which shows the
            // zero cell rather than a blank.
            if( hundsP == 1 ) {
                hundsG.mainTextureOffset = new Vector2( 0, (1.0F / 2) );
            }
            if( hundsP == 2 ) {
                hundsG.mainTextureOffset = new Vector2( (1.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 3 ) {
                hundsG.mainTextureOffset = new Vector2( (2.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 4 ) {
                hundsG.mainTextureOffset = new Vector2( (3.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 5 ) {
                hundsG.mainTextureOffset = new Vector2( (4.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 6 ) {
                hundsG.mainTextureOffset = new Vector2( (5.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 7 ) {
                hundsG.mainTextureOffset = new Vector2( (6.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 8 ) {
                hundsG.mainTextureOffset = new Vector2( (7.0F / 8), (1.0F / 2) );
            }
            if( hundsP == 9 ) {
                hundsG.mainTextureOffset = new Vector2( 0, 0 );
            }
            if( hundsP == 0 ) {
                hundsG.mainTextureOffset = new Vector2( (1.0F / 8), 0 );
            }
        }
    }
}
