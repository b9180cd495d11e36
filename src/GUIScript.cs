/*
 * Places a textured quad as a screen-space GUI element, turning pixel positions and sizes into the
 * transform's local position and scale and keeping a pixel Rect for mouse hit-testing. Start lays
 * the element out once. In the editor when not playing, or in play when updateInGame is set,
 * Update repeats the layout every frame. HandleMouse then tests the mouse against rectangle and
 * calls the delegate callbacks. When sclaeIpadDown is set, Start computes ratios against ipadX and
 * ipadY, and every later size and position is multiplied by them. SetSource swaps the texture and
 * reruns the layout.
 */
using UnityEngine;

/// <summary>
/// Each callback receives the GameObject that carries the element.
/// </summary>
public delegate void GuiScriptFunc(GameObject gameObject);
 
[ExecuteInEditMode()]
public class GUIScript : MonoBehaviour {
  public Texture2D texture;
  public Vector2 position;
  public Vector2 scale = Vector2.one;
  public bool snapTextureSize = true;
  public Vector2 fixedSize = new Vector2(50.0f, 50.0f);
  public bool CenterHeight = true;
  public bool CenterWidth = true;
  public bool StartVisible = true;
  public bool Active = true;
  public  bool SnapToRight;

  public  bool SnapToBottom;

  public  bool ForceHide;

  public  bool Joystick;

  public  bool updateInGame;

  public  bool sclaeIpadDown;

  public  int ipadX = 1024;

  public  int ipadY = 768;

  /// <summary>
  /// Stays 1 unless Start sets it; for example a 2048-pixel-wide screen with ipadX 1024 gives 2.
  /// </summary>
  private float ipadXScale = 1;

  private float ipadYScale = 1;

  public  bool CheckMouse = true;

  public  float depth;

  public GuiScriptFunc onMouseOver;

  public GuiScriptFunc onMouseDown ;

  public GuiScriptFunc onMouseClick;

  public GuiScriptFunc onMouseUp;

  public GuiScriptFunc onMouseOut;

  public Vector2 startPosition;

  public bool JoystickTrigger;

  private bool mouseOn;

  /// <summary>
  /// Hit area in screen pixels with y counted down from the top; UpdatePosition rebuilds it.
  /// </summary>
  public Rect rectangle;

  public bool MouseOn {
    get {
      return mouseOn;
    }
    set {
      mouseOn = value;
    }
  }

  /// <summary>
  /// Reads the renderer's enabled flag and writes the MeshRenderer's, so the object needs a
  /// MeshRenderer.
  /// </summary>
  public bool Visibility {
    get {
      return this.renderer.enabled;
    }
    set {
      GetComponent<MeshRenderer>().enabled = value;
    }
  }

  /// <summary>
  /// Runs before Start, so StartVisible takes effect before the first layout.
  /// </summary>
  private void Awake() {
    Visibility = StartVisible;
  }

  

  private void Start() {
          if (sclaeIpadDown)
          {
              ipadXScale = (float)Screen.width / ipadX;
              ipadYScale = (float)Screen.height / ipadY;
          }
 if (!Joystick)
   UpdateTexture();
           if (!Joystick)
      UpdateSize();
    UpdatePosition();
    // Records position after the first layout.
    startPosition = position;
  }

  private void Update() {

    // update texture, size, position if need
    if ((Application.isEditor && !Application.isPlaying) || updateInGame) {
      if (!Joystick)
        UpdateTexture();
              if (!Joystick)
        UpdateSize();
      UpdatePosition();
    }

    // handle mouse event
    if (CheckMouse)
    HandleMouse();

  }

  private void HandleMouse() {
    if (!Visibility)
      return;
    if (!Active)
      return;

    float x = Input.mousePosition.x;
    // Input.mousePosition has its origin at the bottom-left, so y is flipped to match rectangle's
    // top-down coordinates.
    float y = Screen.height - Input.mousePosition.y;
    Vector2 point = new Vector2(x, y);
    
      if (rectangle.Contains(point)) {
          mouseOn = true;
      // GetMouseButtonDown is true only on the frame of the press, so a click fires once per
      // press; the click sound plays only when a click handler is set.
      if (Input.GetMouseButtonDown(0)) {
        if (onMouseClick != null)
          {

              onMouseClick(gameObject);
              // mouse down with mouse over = click
              Sounds.Instance.SubscribeOneShot("MouseClick");
          }
      }
      
          // GetMouseButton stays true while the button is held, so onMouseDown is called on every
          // such frame.
          if (Input.GetMouseButton(0)) {
        if (onMouseDown != null)
          {

              onMouseDown(gameObject);
          }
      }
      if (Input.GetMouseButtonUp(0)) {
        if (onMouseUp != null) {
                   
                  onMouseUp(gameObject);
              }
      }
      if (onMouseOver != null) {
       
           
          onMouseOver(gameObject);
      }


    } else {
      // mouseOn is cleared here, so onMouseOut fires once, on the first frame outside the
      // rectangle.
      if (mouseOn) {
        // mouse out        
        mouseOn = false;
        if (onMouseOut != null) {
          onMouseOut(gameObject);
        }
      }
    }
  }

  // here we are updating the position of the element and its mouse rectangle
  public void UpdatePosition() {
    // masking calcs
    float x1 =  10 * (float)Screen.width / Screen.height;
    // x1 and y1 are half of a view 20 units high and 20*aspect wide, minus five times the current
    // local scale; on a 1024x768 screen x1 is 13.33 - 5*localScale.x.
    x1 -=  transform.localScale.x * 5.0f;
    float y1 = (10 - transform.localScale.y * 5.0f);
    float x2 = 20*Screen.width/(float)Screen.height;
    float y2 = 20;

    // position calc in x coordinate (centering, rely to right, left )
    float x_input = position.x;
      if (JoystickTrigger)
          x_input = Screen.width * 0.5f - position.x + texture.width * scale.x;
    // Converts pixels to world units; on a 1024x768 screen x2 is 26.67, so position.x 512 gives
    // 13.33 units when the scale ratio is 1.
    float x_input_recalc = x2 * x_input * ipadXScale /  Screen.width;
    // y position
    float y_input = position.y;
    float y_input_recalc = y2 * y_input * ipadYScale / Screen.height;
    float x=0;
    float y=0;
    // Centred elements negate the offset. Otherwise SnapToRight measures inward from the right
    // edge x1, and the default measures from the left edge -x1.
    if (CenterWidth) {
      x = -x_input_recalc;
    } else {
      if (SnapToRight) {
        x = x1-x_input_recalc;
      }
      else {
        x = -x1+x_input_recalc;
      }
    }
    if (CenterHeight) {
      y = -y_input_recalc;
    } else {
      // Elements not snapped to the bottom hang down from the top edge y1; bottom-snapped ones
      // rise from -y1.
      if (!SnapToBottom) {
        y = y1-y_input_recalc;
      }
      else {
        y = -y1+y_input_recalc;
      }
    }
    transform.localPosition = new Vector3(x, y, depth-10);
    // the mouse rectangle's corner in screen pixels
    float rectX = position.x * ipadXScale;
    float rectY = position.y * ipadYScale;
    // size
    float width;
    float height;
    if (snapTextureSize) {
      width = texture.width * scale.x * ipadXScale;
      height = texture.height * scale.y * ipadYScale;
    }
    else {
      width = fixedSize.x * scale.x * ipadXScale;
      height = fixedSize.y * scale.y * ipadYScale;
    }

    // input postion  recalc 
    if (SnapToRight) {
      // Converts to a left-edge coordinate; the centring below is applied on top of any snap. With
      // CenterWidth on a 1024-wide screen, position.x 0 and width 100 give 462.
      rectX = Screen.width - rectX - width;
    }
    if (SnapToBottom) {
      rectY = Screen.height - rectY - height;
    }
    if (CenterWidth) {
      rectX = Screen.width * 0.5f - rectX - width*0.5f;
    }
    if (CenterHeight) {
      // A positive position.y moves the rect down; this matches the negated world y above.
      rectY = Screen.height * 0.5f + rectY - height*0.5f;
    }
    rectangle = new Rect(rectX, rectY, width, height);

  }

  public void UpdateSize() {
    if (texture != null) {
      if (snapTextureSize) {
        // This reduces to 2*pixels/Screen.height; a 128-pixel texture on a 768-high screen gives a
        // scale of 0.333. The method does nothing when texture is null, even for fixedSize.
        float x2 = (2 * Screen.width) / (float)Screen.height;
        x2 = x2 * texture.width / Screen.width;
        float y2 = 2;
        y2 = y2 * texture.height / Screen.height;
        transform.localScale = new Vector3(x2 * scale.x * ipadXScale, y2 * scale.y * ipadYScale, 1);
  
                
      }
      else {
        float x2 = (2 * Screen.width) / (float)Screen.height;
        x2 = x2 * fixedSize.x/ Screen.width;
        float y2 = 2;
        y2 = y2 * fixedSize.y / Screen.height;
        transform.localScale = new Vector3(x2 * scale.x * ipadXScale, y2 * scale.y * ipadYScale, 1);
  
        }
    }
  }

  public void UpdateTexture() {
    // A new material is built only when the texture differs, so repeated calls do not allocate one
    // every frame.
    if (texture != renderer.sharedMaterial.mainTexture) {
      Material newMat = new Material(Shader.Find("Unlit/Transparent"));
      newMat.mainTexture = texture;
      renderer.sharedMaterial = newMat;
    }
  }
  
  public void SetSource(Texture2D texture) {
    this.texture = texture;
    UpdateTexture();
    UpdateSize();
    UpdatePosition();
  }
  
}
