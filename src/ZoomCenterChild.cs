/*
 * Snaps a scrolling panel so that the child nearest its center, shifted by the current drag
 * momentum, is centered. The chosen child is enlarged and whitened while the others are reset and
 * greyed, and its name decides some slider values and a static selection index. Recenter runs on
 * Awake, on OnEnable, and whenever the parent draggable panel or its scroll bars finish a drag. It
 * hooks itself into their onDragFinished callbacks on first use. Clicking BtnBackLevel, or
 * pressing Escape while on it, swaps the tagged menu for a main menu prefab, and clicking
 * BtnSelect loads a different prefab instead.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center On Child")]
public class ZoomCenterChild : MonoBehaviour
{
	/// <summary>
	/// Handed to each SpringPanel that Recenter starts, so callers can learn when the snap
	/// animation ends.
	/// </summary>
	public SpringPanel.OnFinished onFinished;
	/// <summary>
	/// Found on the first Recenter by searching parent objects, then cached so the callbacks are
	/// hooked only once.
	/// </summary>
	private UIDraggablePanel mDrag;
	private GameObject mCenteredObject;
	public static GameSound soundManagerScript;
	/// <summary>
	/// Scale given to the centered child; every other child is reset to 1,1,1.
	/// </summary>
	public float x = 1.45f, y = 1.35f, z = 1.1f;
	private int truckSelection = 1;

	public void Awake()
	{
		Debug.Log ("i am awake");
		Recenter ();
	}

	void Update ()
	{
				// Escape on the back button repeats the BtnBackLevel branch of OnClick, without
				// the click sound.
				if (Input.GetKeyDown (KeyCode.Escape) && gameObject.name == "BtnBackLevel") {

						Destroy (GameObject.FindGameObjectWithTag ("TruckMenu"));
						GameObject anchor = GameObject.FindGameObjectWithTag ("Anchor");
						GameObject mainmenuprefab = (GameObject)Resources.Load ("MainMenu");
						NGUITools.AddChild (anchor, mainmenuprefab);
				}
	}



	public GameObject centeredObject { get { return mCenteredObject; } }
	void OnEnable () 
	{ 
		Recenter();
	}
	void OnDragFinished () 
	{
		if (enabled)
		{
			Recenter();
		}
	}

	public void Recenter ()
	{
		if (mDrag == null)
		{
			// With no UIDraggablePanel above, the component disables itself, which also stops
			// Update and OnDragFinished from recentering.
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

			if (mDrag == null)
			{
				Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
				enabled = false;
				return;
			}
			else
			{
				// Replaces, rather than adds to, the panel and scroll bar delegates, so the end of
				// any of their drags calls Recenter.
				mDrag.onDragFinished = OnDragFinished;
				if (mDrag.horizontalScrollBar != null)
					mDrag.horizontalScrollBar.onDragFinished = OnDragFinished;
				if (mDrag.verticalScrollBar != null)
					mDrag.verticalScrollBar.onDragFinished = OnDragFinished;
			}
		}
		if (mDrag.panel == null) 
		{
			return;
		}
		// Calculate the panel's center in world coordinates
		Vector4 clip = mDrag.panel.clipRange;
		Transform panelTrans = mDrag.panel.cachedTransform;
		Vector3 pickingPoint = panelTrans.localPosition;
		// The clip center is offset from the panel's local position; adding it and converting
		// through the parent gives the visible center in world space.
		pickingPoint.x += clip.x;
		pickingPoint.y += clip.y;
		pickingPoint = panelTrans.parent.TransformPoint(pickingPoint);

		// Calculate the dragged object's position in world coordinates
		Vector3 localOffset = -mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
		Vector3 worldOffset = pickingPoint + localOffset;

		// Reset the momentum
		mDrag.currentMomentum = Vector3.zero;

		// Determine the closest child
		float min = float.MaxValue;
		Transform closest = null;
		Transform trans = transform;
				
		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform child = trans.GetChild(i);
			float sqrDist = Vector3.SqrMagnitude(child.position - worldOffset);
						
			// Each pass resets every child to normal scale and grey, so only the winner stays
			// highlighted.
			child.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			UISprite childSprite = child.gameObject.GetComponentInChildren<UISprite>();
			childSprite.color = Color.grey;
			Debug.Log (childSprite);
						
			                                    
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = child;                                            
			}           
		}
		
		// closest stays null only when this object has no children.
		if (closest != null)
		{
			mCenteredObject = closest.gameObject;		

			mCenteredObject.transform.localScale = new Vector3 (x, y, z);
						UISprite sprite = mCenteredObject.GetComponentInChildren<UISprite>();
						sprite.color = Color.white;
						Debug.Log (mCenteredObject);
						// SettingPanel is looked up among the children of the draggable panel's
						// parent.
						Transform settingsPanel = mDrag.gameObject.transform.parent.FindChild("SettingPanel");

						changeTruckSpecs (settingsPanel);
			// Figure out the difference between the chosen child and the panel's center in local coordinates
			Vector3 cp = panelTrans.InverseTransformPoint(closest.position);
			Vector3 cc = panelTrans.InverseTransformPoint(pickingPoint);
			Vector3 cd = cp - cc;
			
			// Reset the position, taking possible movement limitations into account
			if (mDrag.scale.x == 0f) cd.x = 0f;
			if (mDrag.scale.y == 0f) cd.y = 0f;
			if (mDrag.scale.z == 0f) cd.z = 0f;
						
			// Springs the panel toward localPosition minus cd with strength 8, bringing the chosen
			// child to the center.
			SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - cd, 8f).onFinished = onFinished;
		}
		else
		{
			mCenteredObject = null;
		}
	}





		/// <summary>
		/// Sets the three sliders and SmoothFollow.truckSwitch from the centered child's name
		/// (Item1 gives 3, Item2 gives 1, Item3 gives 2); any other name changes nothing.
		/// </summary>
		private void changeTruckSpecs(Transform transformSettingsPanel) 
		{
				Transform accSettings = transformSettingsPanel.FindChild("AccelerationPanel");
				Transform handlingSettings = transformSettingsPanel.FindChild ("HandlingPanel");
				Transform topSpeedSettings = transformSettingsPanel.FindChild ("TopSpeedPanel");
			
				UISlider acceleration = accSettings.gameObject.GetComponentInChildren<UISlider> ();
				UISlider handling = handlingSettings.gameObject.GetComponentInChildren<UISlider>();
				UISlider topSpeed = topSpeedSettings.gameObject.GetComponentInChildren<UISlider>();

				if (mCenteredObject.name.Equals ("Item1")) {
						acceleration.sliderValue = .8f;
						handling.sliderValue = .6f;
						topSpeed.sliderValue = .8f;
						SmoothFollow.truckSwitch = 3;
				} else if (mCenteredObject.name.Equals ("Item2")) {
						acceleration.sliderValue = .7f;
						handling.sliderValue = .7f;
						topSpeed.sliderValue = .6f;
						SmoothFollow.truckSwitch = 1;
				} else if (mCenteredObject.name.Equals ("Item3")) {
						acceleration.sliderValue = .9f;
						handling.sliderValue = .5f;
						topSpeed.sliderValue = .9f;
						SmoothFollow.truckSwitch = 2;
				}
		}

void OnClick() {
    Debug.Log ("Button Clicked");
    	// The GameSound object is looked up again on every click.
    	soundManagerScript = GameObject.Find ("GameSound").GetComponent<GameSound> ();
		soundManagerScript.playClickSound ();
				// Both buttons destroy the object tagged TruckMenu and add a prefab loaded from
				// Resources under the object tagged Anchor.
				if (gameObject.name == "BtnBackLevel") {
						Destroy (GameObject.FindGameObjectWithTag ("TruckMenu"));
						GameObject anchor = GameObject.FindGameObjectWithTag ("Anchor");
						GameObject mainmenuprefab = (GameObject)Resources.Load ("MainMenu");
						NGUITools.AddChild (anchor, mainmenuprefab);
				} else if (gameObject.name == "BtnSelect") {
						
						Destroy (GameObject.FindGameObjectWithTag ("TruckMenu"));
						Debug.Log ("BtnPlayGame Clicked");
						GameObject anchor = GameObject.FindGameObjectWithTag ("Anchor");
						GameObject episodeprefab = (GameObject)Resources.Load ("Episode");
						Debug.Log(episodeprefab);
						NGUITools.AddChild (anchor, episodeprefab);
						// Logs the truckSwitch value last set by changeTruckSpecs.
						Debug.Log ("Button Clicked" + "   ----   " + SmoothFollow.truckSwitch);
				}
}

}
