/*
 * Base MonoBehaviour for views that position, size and animate themselves in screen-scaled units.
 * Awake reads the screen size and computes Ratio against a 1280x720 reference, blending width and
 * height by Match. The rect edge getters and setters multiply RectTransform values by Ratio and
 * move the pivot in world space. The moveTo tween divides by Ratio again. Two families of
 * animation exist: UITweener-based tweens, and the nested ValueAnimator, which steps a Vector3
 * through a coroutine at a fixed frame rate. Helpers for reparenting, delays and loading a sprite
 * from a URL share the same object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/**
 * This is BaseViewController is base view controller of all of another view.
 * It abstract the tranform, anchor, position, size of all of other views
 */
public class BaseViewController : MonoBehaviour {
	/**
	 * The base size of UI.
	 * 0 is x-axis is favor.
     * 1 is y-axis is favor.
	 */
	protected float Match = 0;
	/**
	 * The base width and height of UI.
	 */
	
	protected int Resolution_X = 1280;
	protected int Resolution_Y = 720;

	/// <summary>
	/// This stays 1 until Awake runs, so geometry read before then is unscaled.
	/// </summary>
	protected float Ratio = 1;
	protected int ScreenWidth;
	protected int ScreenHeight;

	// Use this for initialization
	protected virtual void Awake() {
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		// Ratio must be computed after the screen size is stored, because getRatio reads
		// ScreenWidth and ScreenHeight.
		Ratio = getRatio();
	}

	// Use this for initialization
	private void Start() {
	}

	// Update is called once per frame
	private void Update() {
	}

	/**
	 * SCREEN
	 */
	//public
	public int getScreenWidth() {
		return ScreenWidth;
	}

	//public
	public int getScreenHeight() {
		return ScreenHeight;
	}

	//public
	public float getRatio() {
		// Example: on a 1920x1080 screen with Match 0 the result is 1920 / 1280 = 1.5. With Match
		// 1 it is 1080 / 720 = 1.5. Any Match between 0 and 1 interpolates between the width ratio
		// and the height ratio.
		return (float)getScreenWidth() / (float)Resolution_X * (1 - Match) + (float)getScreenHeight() / (float)Resolution_Y * Match;
	}

	//public
	public Vector3 getRealPosition(Vector3 position) {
		// Only x and y are scaled; z passes through unchanged.
		position.x *= Ratio;
		position.y *= Ratio;
		return position;
	}

	//public
	public Vector3 getRealPosition(float x, float y, float z) {
		return getRealPosition(new Vector3(x, y, z));
	}

	/// <summary>
	/// RECT
	/// </summary>
	//public
	public float getWidthRect() {
		// The width in local rect units is scaled by Ratio to match world-space positions.
		return GetComponent<RectTransform>().rect.width * Ratio;
	}

	//public
	public float getHeightRect() {
		return GetComponent<RectTransform>().rect.height * Ratio;
	}

	//public
	public void setSizeRect(float width, float height) {
		GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
	}

	//public
	public float getLeftRect() {
		// rect.x is the left edge's offset from the pivot. Example: a width of 200 with pivot 0.5
		// gives rect.x = -100. With Ratio 1.5 and the pivot at x = 500, the left edge is 500 - 150
		// = 350.
		return getPosition().x + GetComponent<RectTransform>().rect.x * Ratio;
	}

	//public
	public float getBotRect() {
		return getPosition().y + GetComponent<RectTransform>().rect.y * Ratio;
	}

	//public
	public float getRightRect() {
		return getLeftRect() + getWidthRect();
	}

	//public
	public float getTopRect() {
		return getBotRect() + getHeightRect();
	}

	//public
	public float getCenterRect() {
		return getLeftRect() + getWidthRect() / 2;
	}

	//public
	public float getMidRect() {
		return getBotRect()  + getHeightRect()/ 2;
	}

	//public
	public void setLeftRect(float left) {
		Vector3 position = getPosition();
		// This inverts getLeftRect: it solves for the pivot x that puts the left edge at the given
		// value.
		position.x = left - GetComponent<RectTransform>().rect.x * Ratio;
		setPosition(position);
	}

	//public
	public void setBotRect(float bot) {
		Vector3 position = getPosition();
		position.y = bot - GetComponent<RectTransform>().rect.y * Ratio;
		setPosition(position);
	}

	//public
	public void setRightRect(float right) {
		// The right, top, center and mid setters all reduce to setLeftRect or setBotRect using the
		// current scaled size.
		setLeftRect(right - getWidthRect());
	}

	//public
	public void setTopRect(float top) {
		setBotRect(top - getHeightRect());
	}

	//public
	public void setCenterRect(float center) {
		setLeftRect(center - getWidthRect() / 2);
	}

	//public
	public void setMidRect(float mid) {
		setBotRect(mid - getHeightRect() / 2);
	}

	/**
	 * POSITION
	 */
	//public
	public Vector3 getPosition() {
		// Positions here are world-space, not anchored or local.
		return transform.position;
	}

    //public
    public void setPosition(Vector3 position) {
		transform.position = position;
	}

	//public
	public void setPosition(float x, float y, float z) {
		setPosition(new Vector3(x, y, z));
	}

	//public
	public void setPositionX(float x) {
		Vector3 position = getPosition();
		position.x = x;
		setPosition(position);
	}

	//public
	public void setPositionY(float y) {
		Vector3 position = getPosition();
		position.y = y;
		setPosition(position);
	}

	//public
	public void setPositionZ(float z) {
		Vector3 position = getPosition();
		position.z = z;
		setPosition(position);
	}

	/**
	 * SCALE
	 */
	//public
	public Vector3 getScale() {
		return transform.localScale;
	}

	//public
	public void setScale(Vector3 scale) {
		transform.localScale = scale;
	}

	//public
	public void setScale(float x, float y, float z) {
		setScale(new Vector3(x, y, z));
	}

	//public
	public void setScaleX(float x) {
		Vector3 scale = getScale();
		scale.x = x;
		setScale(scale);
	}

	//public
	public void setScaleY(float y) {
		Vector3 scale = getScale();
		scale.y = y;
		setScale(scale);
	}

	//public
	public void setScaleZ(float z) {
		Vector3 scale = getScale();
		scale.z = z;
		setScale(scale);
	}

	/**
	 * ROTATION
	 */
	//public
	public Vector3 getRotation() {
		// Euler angles are world-space; reading them back may give equivalent but different
		// values, for example 360 instead of 0.
		return transform.eulerAngles;
	}

	//public
	public void setRotation(Vector3 rotation) {
		transform.eulerAngles = rotation;
	}

	//public
	public void setRotation(float x, float y, float z) {
		setRotation(new Vector3(x, y, z));
	}
	
	//public
	public void setRotationX(float x) {
		Vector3 rotation = getRotation();
		rotation.x = x;
		setRotation(rotation);
	}

	//public
	public void setRotationY(float y) {
		Vector3 rotation = getRotation();
		rotation.y = y;
		setRotation(rotation);
	}

	//public
	public void setRotationZ(float z) {
		Vector3 rotation = getRotation();
		rotation.z = z;
		setRotation(rotation);
	}

	/**
	 * ALPHA
	 */
	//public
	public float getAlpha() {
		CanvasGroup cg = GetComponent<CanvasGroup>();
		if (cg != null)
		{
			return cg.alpha;
		}
		// Without a CanvasGroup the view is reported as fully opaque, and setAlpha does nothing.
		return 1;
	}

	//public
	public void setAlpha(float alpha) {
		CanvasGroup cg = GetComponent<CanvasGroup>();
		if (cg != null)
		{
			cg.alpha = alpha;
		}
	}

	//public
	public float getImageColorAlpha() {
		Image picture = GetComponent<Image>();
		if(picture != null) {
			return picture.color.a;
		}
		return 1;
	}

	//public
	public void setImageColorAlpha(float alpha) {
		Image image = GetComponent<Image>();
		if (image != null) {
			// Color is a struct, so it is copied, changed and assigned back; setting image.color.a
			// directly would not compile.
			Color color = image.color;
			color.a = alpha;
            image.color = color;
		}
	}

	/**
	 * ANIMATION
	 */
	//public
	public void moveTo(float duration, Vector3 position, UITweener.Method ease) {
		// This converts the world target into an offset from the parent in unscaled units: it
		// subtracts the parent's world position and divides by Ratio. The parent must carry a
		// BaseViewController.
		position.x -= getParent().GetComponent<BaseViewController>().getPosition().x;
		position.y -= getParent().GetComponent<BaseViewController>().getPosition().y;
		position.x /= Ratio;
		position.y /= Ratio;
		TweenPosition tween = TweenPosition.Begin(gameObject, duration, position);
		tween.method = ease;
		// Clears any finish callbacks left on the tween object.
		tween.onFinished.Clear();
	}

	//public
	public void moveBy(float duration, Vector3 deltaPosition, UITweener.Method ease) {
		Vector3 position = getPosition();
		Vector3 newPosition = new Vector3();
		newPosition.x = position.x + deltaPosition.x;
		newPosition.y = position.y + deltaPosition.y;
		newPosition.z = position.z + deltaPosition.z;
		moveTo(duration, newPosition, ease);
	}

	//public
	public void moveCenterTo(float duration, Vector3 position, UITweener.Method ease) {
		Vector3 center = getPosition();
		// The delta is measured from the rect's visual center rather than from the pivot. moveBy
		// then adds it to the pivot position, so the center lands on the target.
		center.x = getCenterRect();
		center.y = getMidRect();

		Vector3 deltaPosition = new Vector3();
		deltaPosition.x = position.x - center.x;
		deltaPosition.y = position.y - center.y;
		deltaPosition.z = position.z - center.z;

		moveBy(duration, deltaPosition, ease);
	}

	//public
	public void moveToPivotParent(float duration, UITweener.Method ease) {
		TweenPosition tween = TweenPosition.Begin(gameObject, duration, new Vector3(0, 0, 0));
		tween.method = ease;
		tween.onFinished.Clear();
	}

	//public
	public void scaleTo(float duration, Vector3 scale, UITweener.Method ease) {
		TweenScale tween = TweenScale.Begin(gameObject, duration, scale);
		tween.method = ease;
		tween.onFinished.Clear();
	}

	//public
	public void scaleBy(float duration, Vector3 deltaScale, UITweener.Method ease) {
		Vector3 scale = getScale();
		Vector3 newScale = new Vector3();
		// Scaling is multiplicative per axis: (1,1,1) keeps the scale and (2,2,1) doubles x and y.
		newScale.x = scale.x * deltaScale.x;
		newScale.y = scale.y * deltaScale.y;
		newScale.z = scale.z * deltaScale.z;
		scaleTo(duration, newScale, ease);
	}

	//public
	public void rotationTo(float duration, Vector3 rotation, UITweener.Method ease) {
		Quaternion rotQua = getQuaternion(rotation);
		TweenRotation tween = TweenRotation.Begin(gameObject, duration, rotQua);
		tween.method = ease;
		tween.onFinished.Clear();
	}

	//public
	public void rotationBy(float duration, Vector3 deltaRotation, UITweener.Method ease) {
		Vector3 rotation = getRotation();
		Vector3 newRotation = new Vector3();
		// Angles are added in Euler space before being turned into a quaternion in rotationTo.
		newRotation.x = rotation.x + deltaRotation.x;
		newRotation.y = rotation.y + deltaRotation.y;
		newRotation.z = rotation.z + deltaRotation.z;
		rotationTo(duration, newRotation, ease);
	}

	//private
	private ValueAnimator positionAnmator = null;

	/**
	 * Move to the position with duration
	 */
	//public
	public void moveTo(float duration, ValueAnimator.Ease ease, Vector3 position) {
		if (positionAnmator == null) {
			positionAnmator = new ValueAnimator();
		}
		// Each call starts a new coroutine. An older coroutine on this animator sees the changed
		// key on its next step, jumps to its own end value and exits.
		StartCoroutine(positionAnmator.getFloat(getPosition(), position, duration, ease, delegate(Vector3 value) {
            setPosition(value);
        }));
	}

	/**
	 * Move by the delta distance in duration
	 */
	//public
	public void moveBy(float duration, ValueAnimator.Ease ease, Vector3 deltaPosition) {
		Vector3 position = getPosition();
		Vector3 newPosition = new Vector3();
		newPosition.x = position.x + deltaPosition.x;
		newPosition.y = position.y + deltaPosition.y;
		newPosition.z = position.z + deltaPosition.z;
		moveTo(duration, ease, newPosition);
	}

	//private
	private ValueAnimator alphaAnimator = null;

	//public
	public void alphaTo(float duration, ValueAnimator.Ease ease, float alpha) {
		if (alphaAnimator == null) {
			alphaAnimator = new ValueAnimator();
		}

		// Alpha travels in the x component of a Vector3; y and z stay 0 and are ignored.
		StartCoroutine(alphaAnimator.getFloat(new Vector3(getAlpha(), 0, 0), new Vector3(alpha, 0, 0), duration, ease, delegate (Vector3 value) {
			setAlpha(value.x);
        }));
	}

	/**
	 * CHILDREN
	 */
	//public
	public GameObject AddView(GameObject gameObject) {
		// Returns an unparented clone; the passed object is left unchanged.
		return Instantiate(gameObject);
	}

	//public
	public void RemoveView(GameObject gameObject) {
		Destroy(gameObject);
	}

	//public
	public void AddChild(GameObject child) {
		child.transform.SetParent(transform);
	}

	//public
	public void RemoveChild(GameObject child) {
		// A null parent detaches the child to the scene root.
		child.transform.SetParent(null);
	}

	/**
	 * PARENT
	 */
	//public
	public void SetParent(GameObject parent) {
		transform.SetParent(parent.transform);
	}

	//public
	public void SetNullParent() {
		transform.SetParent(null);
	}

	//public
	public GameObject getParent() {
		// Throws a NullReferenceException when the view has no parent.
		return transform.parent.gameObject;
	}

	/**
	 * Get quaternion
	 */
	//public
	public Quaternion getQuaternion(Vector3 rotation) {
		return Quaternion.Euler(rotation);
	}

	/*
	 * Get radian from angle
	 */
	//public
	public float getRadian(float angle) {
		// Example: 180 degrees gives π, and getAngle(π) gives 180.
		return angle * Mathf.PI / 180;
	}

	/*
	 * Get angle from radian
	 */
	//public
	public float getAngle(float radian) {
		return radian * 180 / Mathf.PI;
	}

	public delegate void Function();

	//public
	public void StartDelay(float duration, Function function) {
		StartCoroutine(Delay(duration, function));
	}

	private IEnumerator Delay(float duration, Function function) {
		// WaitForSeconds uses scaled game time. The coroutine stops without calling function if
		// this object is disabled or destroyed first.
		yield return new WaitForSeconds(duration);
		function();
	}

	private void Demo() {
		StartDelay(5f, delegate() {
			Debug.Log("StartDelay");
        });
	}

	//public
	public GameObject getCurrentSelectedGameObject() {
		return UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
	}

	public void setSpriteFromUrl(Image image,string url) {
		StartCoroutine(DownloadImage(image, url));
	}

	IEnumerator DownloadImage(Image image, string url) {
		WWW www = new WWW(url);
		yield return www;
		// Each read of www.texture makes a new texture, so it is read once.
		Texture2D texture = www.texture;
		// The texture was already read, so the request can be released.
		www.Dispose();
		// The crop is a square as large as the shorter side, taken from the texture's bottom-left
		// corner. Example: 800x600 becomes a 600x600 square covering x 0 to 600, with the pivot at
		// its center.
		int size = (texture.width < texture.height) ? texture.width : texture.height;
		image.sprite = Sprite.Create(texture, new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f));
	}

	/// <summary>
	/// Interpolates a Vector3 as a coroutine, calling update once per step at fps steps per second.
	/// The key counter lets a newer run cancel an older run on the same instance.
	/// </summary>
	public class ValueAnimator {
		public delegate float Ease(int a, float b, float c, int d);
		public delegate void Update(Vector3 value);
		/// <summary>
		/// A lazily created shared instance returned by getInstance.
		/// </summary>
		public static ValueAnimator instance = null;
		//private
		long key;
		//private
		float stick;
		//private
		int fps = 32;

		//public
		public ValueAnimator() {
			init();
		}

		//public
		public ValueAnimator(int fps) {
			this.fps = fps;
			init();
		}

		//public static
		public static ValueAnimator getInstance() {
			if (instance == null) {
				instance = new ValueAnimator();
			}
			return instance;
		}

		//private
		private void init() {
			// key only increases from here, one step per getFloat call.
			key = long.MinValue;
			// This is the seconds per step; at the default 32 fps it is 0.03125.
			stick = 1.0f / fps;
		}

		//public
		public IEnumerator getFloat(Vector3 start, Vector3 end, float duration, Ease ease, Update update) {
            key++;
            long _lock = key;
            // Truncated to whole steps, with a minimum of 1 so ease never divides by zero.
            // Example: 0.5 s at 32 fps gives 16 steps. The loop then makes 17 updates, frames 0 to
            // 16, and with LINEAR the last one is exactly end.
            int frames = (int)(duration * fps);
			if (frames == 0) {
				frames = 1;
			}

			Vector3 value;
			value = new Vector3();
			for (int frame = 0; frame <= frames; frame++) {
				if (key != _lock) {
					// The superseded run snaps to its own target before stopping, so the newer run
					// starts from a finished state.
					update(end);
					break;
				}

				value.x = ease(frame, start.x, end.x - start.x, frames);
				value.y = ease(frame, start.y, end.y - start.y, frames);
				value.z = ease(frame, start.z, end.z - start.z, frames);
				update(value);

				yield return new WaitForSeconds(stick);
			}
		}

		/*
	    * Ease
	    */
		//public static
		public static float LINEAR(int a, float b, float c, int d) {
			// a is the current step, b the start value, c the total change and d the step count.
			// Example: step 4 of 16 from 0 with a change of 100 gives 25.
			return c * a / d + b;
		}
	}
}
