/*
 * Makes a sprite object act as a button seen through a HUD camera. Each frame it raycasts the
 * pointer, and when this object's collider is hit it records the press, swaps to the pressed
 * sprite, shrinks with iTween and raises TouchBegin_Click_Event. On Android every touch is read by
 * phase, while other platforms use mouse button 0 down, held and up. Releasing over the pressed
 * collider fires TouchDown_Click_Event and then TouchCancel_Click_Event, and a held pointer that
 * misses every collider fires TouchDrag_Click_Event. Start first adapts scale and position to the
 * screen aspect, then stores the base scale used by the press animation and Reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DialogButton : MonoBehaviour
{	
	/// <summary>
	/// When false, Update ignores all input. It is separate from the GameObject's own active state
	/// and is changed only through SetActive.
	/// </summary>
	private bool isActive = true;
    public Sprite texture1;
    public Sprite texture2;
	
	/// <summary>
	/// Subtracted from the base scale px/py while pressed; with the defaults and a base scale of 1,
	/// the pressed scale is 0.5 on both axes.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	
	//buttons press events
	public event System.Action<GameObject> TouchDown_Click_Event;
	/// <summary>
	/// Fires on release over the button, right after TouchDown_Click_Event and under the same
	/// condition.
	/// </summary>
	public event System.Action<GameObject> TouchCancel_Click_Event;
	public event System.Action<GameObject> TouchDrag_Click_Event;
	public event System.Action<GameObject> TouchBegin_Click_Event;
	
	/// <summary>
	/// Set when a press begins on this button and cleared on release. While the pointer is held, it
	/// decides between the pressed and the normal scale.
	/// </summary>
	private bool isTouchDown;
	/// <summary>
	/// Sprite swaps happen only when this is true, using texture1 for normal and texture2 for
	/// pressed.
	/// </summary>
	public bool hasTexture = false;
	/// <summary>
	/// While disabled, a press still selects the button and release still raises TouchDown and
	/// TouchCancel. The sprite swap, the scaling and TouchBegin are skipped.
	/// </summary>
	private bool disabled = false;
	
	private SpriteRenderer render;	
	public Camera cam;	
	/// <summary>
	/// The transform that was pressed, which is only ever this transform or null. Null means no
	/// press is in progress.
	/// </summary>
	private Transform selected;	
	private Vector3 oldPosition;	
	private Vector3 oldScale;	
	
	/// <summary>
	/// Base scale, captured in Start after the multiresolution pass. It is the target for the
	/// unpressed scale animation.
	/// </summary>
	public float px;	
	public float py;
	public int Tagging;
    public bool maintainAspectRation = false;
	
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	
	/// <summary>
	/// Reference resolution for makeMultiresolution. At 800x480, layout is left unchanged only on
	/// screens with the same 800/480 aspect.
	/// </summary>
	public int DefaultScreenHeight = 480;
	public int DefaultScreenWidth = 800;
    
	void Start ()
	{		
		if(cam == null){
			// Falls back to the camera on the object tagged HUDCamera, because Update casts every
			// ray through cam.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();			
		}
		
		if(MultiresScale && MultiresPosition){
			makeMultiresolution(true, true);			
		}else if(MultiresScale) {
			makeMultiresolution(true, false);			
		}else if(MultiresPosition) {
			makeMultiresolution(false, true);			
		}	
		// Read after makeMultiresolution, so the press animation and Reset use the adjusted scale
		// rather than the authored one.
		px = transform.localScale.x;
		py = transform.localScale.y;
		oldPosition = transform.position;
		oldScale = transform.localScale;
        // Normal and Selected need render when hasTexture is set, and it is assigned only here.
        render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// Puts back the position and scale captured at the end of Start.
	/// </summary>
	public void Reset(){
		transform.position = oldPosition;
		transform.localScale = oldScale;
	}
	
	public void SetActive(bool s){
		isActive = s;
	}
	public bool GetActive(){
		return isActive;
	}
	public void SetDisable(bool s) {
		disabled = s;
	}
	public bool isDisabled() {
		return disabled;
	}	
	public void Normal(){
		if(hasTexture){
            render.sprite = texture1;	
		}		
	}
    public void Selected(){
		if(hasTexture){
	            render.sprite = texture2;		
		}		
	}
	
	void Update ()
	{
		if(isActive){
			// The mouse ray is built every frame, but on Android it is replaced by a ray per
			// touch.
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);			
			RaycastHit hit;			
			// Only Android takes the touch path; every other runtime platform falls through to the
			// mouse path.
			if(Application.platform == RuntimePlatform.Android)
			{		
				for(int i = 0; i < Input.touchCount; ++i){
					Touch touch = Input.GetTouch(i);							
					ray = cam.ScreenPointToRay(touch.position);									
					if(touch.phase == TouchPhase.Began) {					
						// The ray reaches 100 units, so the collider must lie within that distance
						// of the camera.
						if(Physics.Raycast(ray, out hit, 100f)){
							if(transform == hit.collider.transform){
								selected = transform;
								isTouchDown = true;
								if(!disabled){
                                    if (hasTexture) {
                                        render.sprite = texture2;
                                    }
                                    if (TouchBegin_Click_Event != null) {
                                        Debug.Log("Sending TouchBegin_Click_Event");
                                        TouchBegin_Click_Event(transform.gameObject);
                                    }
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								}
							}							
						}						
					} else if(touch.phase == TouchPhase.Moved && selected && !disabled) {
						if(Physics.Raycast(ray, out hit, 100f)){
							// Still over the pressed collider, so keep the pressed look.
							// isTouchDown stays true for the whole press, so the normal-scale
							// branch runs only if it was cleared.
							if(selected == hit.collider.transform){
								if(isTouchDown){
                                    if (hasTexture) {
                                        render.sprite = texture2;
                                    }
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								} else {
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								}
							}
						}else{
							if(TouchDrag_Click_Event != null) {
								if(selected == transform) {
									TouchDrag_Click_Event(transform.gameObject);
								}
							}
						}
					} else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						// On release, the normal scale and sprite come back first, then the click
						// events fire only if the ray still hits the pressed collider.
						if(selected) {	
							if(isTouchDown){
								isTouchDown = false;
								if(!disabled){
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                                    if (hasTexture)
                                    {
                                        render.sprite = texture1;
                                    }
								}
							}							
							if(Physics.Raycast(ray, out hit, 100f)){
								if(TouchDown_Click_Event != null) {								
									if(selected == hit.collider.transform) {
										TouchDown_Click_Event(transform.gameObject);
									}
								}								
								if(TouchCancel_Click_Event != null) {							
									if(selected == hit.collider.transform) {
										TouchCancel_Click_Event(transform.gameObject);
									}
								}							
							}							
							// Clearing selected ends the press, so further Moved or Ended touches
							// are ignored until a new Began on this button.
							selected = null;
						}
					}	
				}				
			
			}else{
				
					// GetMouseButtonDown is true only in the frame the button goes down, so a
					// press starts once per click.
					if(Input.GetMouseButtonDown (0) && Physics.Raycast(ray, out hit, 100f)){
						if(transform == hit.collider.transform) {
							
							selected = transform;
							isTouchDown = true;
							if(!disabled){
                                if (hasTexture) {
                                    render.sprite = texture2;
                                }
                                if (TouchBegin_Click_Event != null) {
                                    Debug.Log("Sending TouchBegin_Click_Event");
                                    TouchBegin_Click_Event(transform.gameObject);
                                }
								iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							}
						}
					}
                    // The hit is matched by name here rather than by Transform, so another
                    // collider with the same name also counts as inside.
                    if ((Input.GetMouseButton(0) && selected && !disabled))
                    {					
                        if (Physics.Raycast(ray, out hit, 100f))
                        {
							if(selected.name == hit.collider.transform.name) {
								Debug.Log ("touch inside");
								if(isTouchDown){
                                    if (hasTexture) {
                                        render.sprite = texture2;
                                    }
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								} else {
									iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								}
							}
						}else{
							// Fires on every frame that the held pointer misses all colliders.
							if(TouchDrag_Click_Event != null) {
								TouchDrag_Click_Event(transform.gameObject);
							}
						}
					}					
                    else if ((Input.GetMouseButtonUp(0) && selected))
                    {							
						if(isTouchDown){
							isTouchDown = false;
							if(!disabled){
								iTween.ScaleTo(transform.gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                                if (hasTexture)
                                {
                                    render.sprite = texture1;
                                }
							}
						}						
						if(Physics.Raycast(ray, out hit, 100f)){
							if(TouchDown_Click_Event != null) {								
								if(selected == hit.collider.transform) {
									TouchDown_Click_Event(transform.gameObject);
								}
							}
							if(TouchCancel_Click_Event != null) {								
								if(selected == hit.collider.transform) {
									TouchCancel_Click_Event(transform.gameObject);
								}
							}							
						}						
						selected = null;
					}				
			}			
		}
	}
	
	/// <summary>
	/// Screen rectangle centred on the button, with y flipped through Screen.height into GUI
	/// coordinates. The offset uses sprite.rect while the size uses textureRect, both passed
	/// through Utils.getX and getY.
	/// </summary>
	Rect createRect () 
	{
		return new Rect (cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2,			                 
		                 Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2,			                 
		                 Utils.getX(render.sprite.textureRect.width),
		                 Utils.getY(render.sprite.textureRect.height));
	}
	
	/// <summary>
	/// The parameters shadow the fields of the same names, so the caller chooses what to adjust.
	/// The factor is DefaultScreenHeight/DefaultScreenWidth times screenWidth/screenHeight,
	/// evaluated in float. For example, 480/800 × 1920/1080 ≈ 1.067, so an x scale of 1 becomes
	/// about 1.067, while a 4:3 screen gives 0.8.
	/// </summary>
	public void makeMultiresolution (bool MultiresScale, bool MultiresPosition){
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float scaleX = transform.localScale.x;
		float scaleY = transform.localScale.y;
        float scaledX = scaleX * DefaultScreenHeight / DefaultScreenWidth * screenWidth / screenHeight;
		float scaledY = scaleY * DefaultScreenHeight / DefaultScreenWidth * screenWidth / screenHeight;
		
		if (MultiresScale) {
            // Without maintainAspectRation only the width is stretched; with it, both axes get the
            // same factor.
            if (!maintainAspectRation)
            {
                transform.localScale = new Vector3(scaledX, transform.localScale.y, transform.localScale.z);
            }
            else
            {
                transform.localScale = new Vector3(scaledX, scaledY, transform.localScale.z);
            }
		}		
		if (MultiresPosition) {
			// Only x is scaled, by the same factor, so horizontal distance from the parent origin
			// follows the screen aspect while y is kept.
			float relativeX = transform.localPosition.x*DefaultScreenHeight/DefaultScreenWidth * screenWidth/screenHeight;
            transform.localPosition = new Vector3(relativeX, transform.localPosition.y, transform.localPosition.z);
		}		
	}	
}
