/*
 * Turns a sprite with a collider into a press-and-release button for a given camera, which
 * defaults to the object tagged HUDCamera. Start first corrects the scale and x position for the
 * screen's aspect ratio, then records the resulting scale as the resting size. While active,
 * Update casts a ray from the pointer each frame. A press on this object's own collider marks it
 * selected, swaps to texture2 and tweens the scale down by the offsets. A release restores the
 * sprite and scale, then raises TouchDown_Click_Event only if the pointer is still over the same
 * object.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
    public event System.Action<GameObject> TouchDown_Click_Event;

    public Sprite texture1;
    public Sprite texture2;
    private bool isTouchDown;
    public bool hasTexture;
    private bool disabled = false;

    private SpriteRenderer render;
    public Camera cam;
    private Transform selected;

    public float offsetX = 0.5F;
    public float offsetY = 0.5F;

    /// <summary>
    /// Resting scale that the press and release tweens shrink from and return to.
    /// </summary>
    private float px,py;
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    private bool isActive = true;
    public int Tagging;

    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;

    void Start()
    {
		Screen.orientation = ScreenOrientation.Landscape;
        if (cam == null)
         cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();

        if (MultiresScale && MultiresPosition)
        makeMultiresolution(true, true);
        else if (MultiresPosition)
        makeMultiresolution(false, true);
        else if (MultiresScale)
        makeMultiresolution(true, false);

        // Read after makeMultiresolution so the tweens return to the aspect-corrected scale rather
        // than the scale set in the editor.
        px = transform.localScale.x;
        py = transform.localScale.y;

        // Normal and Selected use this renderer, so they must only run after Start when hasTexture
        // is true.
        render = gameObject.GetComponent<SpriteRenderer>();
    }
    public void SetActive(bool s)
    {
       isActive = s;
    }
    public bool GetActive()
    {
       return isActive;
    }
    public void SetDisable(bool s)
    {
      disabled = s;
    }
    public bool isDisabled()
    {
     return 	disabled;
    }
    public void Normal()
    {
       if (hasTexture == true)
        render.sprite = texture1;

    }
    public void Selected()
    {

     if (hasTexture == true)
        render.sprite = texture2;

    }
    // Update is called once per frame
    void Update()
    {
        // When inactive, no presses, releases or click events are handled at all.
        if (isActive)
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Input.GetMouseButtonDown(0))
            {
                // Only the nearest collider within 100 units counts, so a button behind another
                // collider cannot be pressed.
                if (Physics.Raycast(ray, out hit, 100.0F))
                {
                    if (hit.collider.transform == transform)
                    {
                        selected = transform;

                        isTouchDown = true;                        
                        
						// A disabled button is still selected here and still raises the click
						// event on release; disabled only suppresses the sprite swap and the
						// shrink tween.
						if (!disabled)
                        {
                            if (hasTexture == true)
                                render.sprite = texture2;

                            // Example with resting scale 1 and the default offsets of 0.5: the
                            // button shrinks to 0.5 on x and y over 0.4 seconds.
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }
                }
            }
            // While the button is held, the pressed look is reapplied every frame the pointer
            // stays over the selected object.
            if (Input.GetMouseButton(0))
            {
				 if (selected != null && disabled == false)
                {
                 if (Physics.Raycast(ray, out hit, 100.0F))
                 if (selected == hit.collider.transform)
                    {
                   if (isTouchDown == true )
                   {	
                    if (hasTexture == true)
					render.sprite = texture2;
                     iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                   }
                  else
                  iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                 }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
				if (selected != null)
                {
                    if (isTouchDown)
                    {                        
                        isTouchDown = false;
                        if (!disabled)
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                        if (hasTexture == true)
                            render.sprite = texture1;

                    }

                    // Dragging off the button before release cancels the click, because the ray
                    // must hit the same transform again.
                    if (Physics.Raycast(ray, out hit, 100.0F))
                    if (TouchDown_Click_Event != null)
                    if (selected == hit.collider.transform)
                    {
                        TouchDown_Click_Event(transform.gameObject);
                    }

                    // Selection is cleared on every release, whether or not the click fired.
                    selected = null;
                }

            }
        }
    }
    Rect createRect()
    {
        Rect tempRect = new Rect();

        tempRect.x = cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2;
        tempRect.y = Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2;
        tempRect.width = Utils.getX(render.sprite.textureRect.width);
        tempRect.height = Utils.getY(render.sprite.textureRect.height);

        return tempRect;

    }
    /// <summary>
    /// The parameters shadow the fields of the same names, so Start chooses which corrections to
    /// apply. With both false, nothing changes.
    /// </summary>
    public void makeMultiresolution(bool MultiresScale,bool MultiresPosition)
    {
        float trueW = Screen.width;
        float trueH = Screen.height;

        float localW = transform.localScale.x;
        float localH = transform.localScale.y;

        // Multiplies the width by the screen's aspect ratio divided by the 960:640 design ratio.
        // On a 1280x720 screen, a local width of 1 becomes 1 × 640/960 × 1280/720 ≈ 1.185. On a
        // 960x640 screen the factor is exactly 1.
        float 	scaleX = localW * DefaultScreenHeight / DefaultScreenWidth * trueW / trueH;
        float	scaleY = localH * DefaultScreenWidth / DefaultScreenHeight * trueW / trueH;

          if (MultiresScale)
          transform.localScale = new Vector3(scaleX, transform.localScale.y,transform.localScale.z);

          if (MultiresPosition)
          {
            float local = transform.localPosition.x;

            // The x position is scaled by the same aspect factor, so a button at x = 3 moves to
            // about 3.56 on a 1280x720 screen. The y position is left unchanged.
            float newX = local * DefaultScreenHeight / DefaultScreenWidth * trueW / trueH;

            transform.localPosition = new Vector3(newX, transform.localPosition.y, transform.localPosition.z);
          }
    }
}
