// Replacement for NGUI's widgets, written from the game's calls: labels, sprites, textures,
// panels, the scroll view, UICamera's last hit, centring on a child and the chosen language.
// Nothing is drawn; each widget keeps what a player would see and shows it in ToString.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public override string ToString () { return GetType().Name + " alpha=" + alpha.ToString("0.00") + " color=" + color; }
}

public class UIBasicSprite : UIWidget {
	public enum FillDirection { Horizontal, Vertical }
	public FillDirection fillDirection;
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite {
	public string spriteName = "";
	public override string ToString () {
		return "UISprite sprite='" + spriteName + "' alpha=" + alpha.ToString("0.00") + " color=" + color + " fill=" + fillAmount.ToString("0.00") + " " + fillDirection;
	}
}

public class UITexture : UIBasicSprite {
	public Rect uvRect = new Rect(0, 0, 1, 1);
	public override string ToString () { return "UITexture alpha=" + alpha.ToString("0.00") + " uvRect=" + uvRect; }
}

public class UILabel : UIWidget {
	public string text = "";
	public override string ToString () { return "UILabel text='" + text + "' alpha=" + alpha.ToString("0.00") + " color=" + color; }
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
	public Vector2 clipOffset;
	public override string ToString () { return "UIPanel alpha=" + alpha.ToString("0.00") + " clipOffset=" + clipOffset; }
}

public class UIScrollView : MonoBehaviour {
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

public class UICamera : MonoBehaviour {
	// Where the last touch hit; the host sets it for touch input.
	public static RaycastHit lastHit;
}

public class UICenterOnChild : MonoBehaviour {
	public delegate void OnCenterCallback (GameObject centeredObject);
	public OnCenterCallback onCenter;
	public GameObject centeredObject;

	public void CenterOn (Transform target) {
		centeredObject = target.gameObject;
		if (onCenter != null) onCenter(centeredObject);
	}

	public override string ToString () { return "UICenterOnChild centered=" + (centeredObject == null ? "none" : centeredObject.name); }
}

// The chosen language is kept in PlayerPrefs and read back at the next start.
public static class Localization {
	public static string language {
		get { return PlayerPrefs.GetString("Language", "English"); }
		set { PlayerPrefs.SetString("Language", value); }
	}
}
