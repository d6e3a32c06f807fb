// Stand-in for the NGUI UI library: a small working replacement of the parts that the game calls, written from
// those calls. Widgets hold their values; the draggable panel and the spring move the panel for real.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UIScrollBar : MonoBehaviour
{
	public System.Action onDragFinished;
}

public class UIPanel : MonoBehaviour
{
	// The visible window: its centre (x, y) and size (z, w), in the panel's own space.
	public Vector4 clipRange;

	public Transform cachedTransform { get { return transform; } }

	// Moves the panel and its window the other way, so that the window stays where it is on screen.
	internal void Move(Vector3 offset)
	{
		transform.localPosition += offset;
		clipRange.x -= offset.x;
		clipRange.y -= offset.y;
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	// The axes along which the panel may be dragged.
	public Vector3 scale = new Vector3(1, 0, 0);
	public float momentumAmount = 35f;
	public Vector3 currentMomentum;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public System.Action onDragFinished;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// Host: the player's drag by delta, then the release. A press stops the spring; the throw leaves a tenth of
	// the move as momentum.
	public void Drag(Vector3 delta)
	{
		SpringPanel spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
		Vector3 move = Vector3.Scale(delta, scale);
		panel.Move(move);
		currentMomentum = move * 0.1f;
		if (onDragFinished != null) onDragFinished();
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public OnFinished onFinished;
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		bool arrived = (target - before).sqrMagnitude < 0.01f;
		GetComponent<UIPanel>().Move((arrived ? target : Vector3.Lerp(before, target, strength * Time.deltaTime)) - before);
		if (!arrived) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null) return found;
		}
		return null;
	}
}
