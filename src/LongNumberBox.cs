/*
 * Draws the integer stored under variable in GameManager.GameSettings as a row of digit images cut
 * from a vertical strip texture. The result is handed to the sibling GUIScript. Awake creates the
 * key with 0 if it is missing. Update rebuilds the image only when UpdateDigits reports a changed
 * value, and a value of -1 is ignored.
 */
using UnityEngine;

public class LongNumberBox : MonoBehaviour
{
    public Texture2D scoreTexture;
    public Vector2 digitSize;
    public Vector2 offset = Vector2.zero;
    public string variable;
    public int digitsNumber = 4;
    /// <summary>
    /// Number of glyph rows in the strip.
    /// </summary>
    public int Digits = 10;

    private GUIScript guiScript;
    private int lastScore;
    private int[] scoreTable;

    void Awake ()
    {
        scoreTable = new int[digitsNumber];
        guiScript = GetComponent<GUIScript> ();
        if(!GameManager.GameSettings.ContainsKey(variable))
        {
            GameManager.GameSettings.Add (variable, 0);
        }
    }

    void Start ()
    {
        guiScript.snapTextureSize = true;
        guiScript.fixedSize = new Vector2 (digitSize.x * digitsNumber, digitSize.y);
        if (GameManager.GameSettings.ContainsKey (variable))
        {
            // GetSource runs even when the value has not changed, so a starting 0 still draws
            // all-zero digits.
            UpdateDigits();
            GetSource();
        }
        guiScript.UpdateTexture ();
        guiScript.UpdatePosition ();
        guiScript.UpdateSize ();
    }

    void Update ()
    {
        if (GameManager.GameSettings.ContainsKey (variable) && UpdateDigits())
            GetSource();
    }

    bool UpdateDigits ()
    {
        int score = GameManager.GameSettings [variable];
         if (score == -1)
              return false;
        if (lastScore != score)
        {
            lastScore = score;
            // Fills from the right; 1234 with 4 digits gives [1,2,3,4]. Shorter values are padded
            // with zeros and extra high digits are dropped.
            for (int q = digitsNumber - 1; q >= 0; q--)
            {
                scoreTable [q] = score % 10;
                score = (int)(score * 0.1f);
            }
            return true;
        }
        return false;
    }

    void GetSource ()
    {
        // The image is digitsNumber digits wide and one digit high.
        Texture2D textureSource = new Texture2D ((int)(digitSize.x * digitsNumber), (int)(digitSize.y));
        for (int q = 0; q < digitsNumber; q++)
        {
            // Digit d lies (Digits-1-d) rows above offset.y, counted from the texture's bottom;
            // with digitSize.y 32 and Digits 10, digit 3 starts at offset.y+192.
            Color[] pixels = scoreTexture.GetPixels ((int)offset.x, (int)offset.y+(int)((Digits-1 - scoreTable [q]) * digitSize.y), (int)digitSize.x, (int)digitSize.y);
            textureSource.SetPixels ((int)(q * digitSize.x), 0, (int)digitSize.x, (int)digitSize.y, pixels);
        }
        textureSource.Apply ();
        guiScript.SetSource (textureSource);
        guiScript.UpdateTexture ();
        guiScript.UpdatePosition ();
        guiScript.UpdateSize ();
    }
}
