/*
 * Lowers and raises two side brushes and tilts a front brush from a UI Slider on this object, and
 * toggles water particles. Each frame it compares the slider value to the last accepted value and
 * moves the brushes one step while they are within their travel. It then snaps them to the raised
 * pose above 0.9 or the lowered pose below 0.1, turning the brush sound off or on.
 */
using UnityEngine;
using UnityEngine.UI;
public class SliderScript : MonoBehaviour {
	public GameObject Brush1;
	public GameObject Brush2;
	public GameObject FrontBrush;
	public GameObject WaterParticles;
	private float Slidervalue;
	private float previousValue ;
	private float currentValue;
	public GameObject BrushesSound;
	/// <summary>
	/// Per-step offsets: temp moves the brushes 0.003 on local Y, and temp2 tilts the front brush
	/// 0.5 degrees about X.
	/// </summary>
	Vector3 temp = new Vector3(0,-0.003f,0);
	Vector3 temp2 = new Vector3(0.5f,0,0);
	/// <summary>
	/// Raised (Old) and lowered (Final) brush positions; their Y values match the travel limits
	/// checked in Update.
	/// </summary>
	Vector3 OldPosition = new Vector3(-0.627f,-0.117f,-0.326f);
	Vector3 FinalPosition = new Vector3(-0.627f,-0.2280002f,-0.326f);
	Vector3 OldPosition_Brush2 = new Vector3(0.695f,-0.117f,-0.207f);
	Vector3 FinalPosition_Brush2 = new Vector3(0.695f,-0.2280002f,-0.207f);
	Vector3 FrontBrushPosition = new Vector3(-0.003f,-0.229f,1.452f);
	Vector3 FinalRotation = new Vector3(350,0,0);
	Vector3 OldRotation = new Vector3(335,0,0);
	bool WaterOnOff = true;
	// Use this for initialization
	void Start () {
		Slidervalue = gameObject.GetComponent<Slider>().value;
		currentValue = gameObject.GetComponent<Slider>().value;
		previousValue = currentValue;
		WaterOnOff = true;
	}
	
	// Update is called once per frame
	void Update () {
		currentValue = gameObject.GetComponent<Slider>().value;
		// Moving the slider up raises the brushes, since subtracting temp adds 0.003 to Y; for
		// example, -0.2280002 becomes -0.2250002.
		if(currentValue>previousValue)
		{
			
			if(Brush1.transform.localPosition.y < -0.117){
				// previousValue advances only when a step is taken, and one step is applied per
				// frame however far the slider moved.
				previousValue = currentValue;
				Brush1.transform.localPosition -= temp;	
				Brush2.transform.localPosition -= temp;	
				FrontBrush.transform.eulerAngles = FrontBrush.transform.eulerAngles - temp2;
			}
		}
		else if(currentValue<previousValue)
		{
			// Moving the slider down lowers the brushes by 0.003 per frame until Y reaches the
			// lowered limit.
			if(Brush1.transform.localPosition.y > -0.2280002){
				previousValue = currentValue;
				Brush1.transform.localPosition+= temp;
				Brush2.transform.localPosition += temp;
				FrontBrush.transform.eulerAngles = FrontBrush.transform.eulerAngles + temp2;
				
			}
		}
		// Near the ends, the brushes snap to fixed poses that override the steps above. Below 0.1,
		// Play is called on the front brush child's animation every frame while the value stays
		// there.
		if(currentValue>0.9)
		{
			Brush1.transform.localPosition = OldPosition;
			Brush2.transform.localPosition = OldPosition_Brush2;
			FrontBrush.transform.localRotation = Quaternion.Euler(335,0,0);
			BrushesSound.SetActive(false);
			
		}
		else if(currentValue <0.1)
		{
			Brush1.transform.localPosition = FinalPosition;
			Brush2.transform.localPosition = FinalPosition_Brush2;
			FrontBrush.transform.localRotation = Quaternion.Euler(350,0,0);
			FrontBrush.transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
			BrushesSound.SetActive(true);
			
		}
	}
	
	public void ChangeValue(){}
	public void Drag(){}
	
	/// <summary>
	/// Each call flips the particles: the first call turns them on, the next turns them off.
	/// </summary>
	public void Water(){
		if(WaterOnOff)
		{WaterParticles.SetActive(true);
			WaterOnOff = false;
		}else
		{ 
			WaterParticles.SetActive(false);
			WaterOnOff = true;
		}
	}
}
