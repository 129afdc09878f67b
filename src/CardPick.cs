/*
 * Makes one hand card draggable and throwable. It starts dimmed with its collider off, and an
 * OnInputThrow notification that names its suit, or no suit, brightens it and makes it pickable;
 * OnPlayerDone dims it again unless it is in flight. Init puts the card in a slot and records that
 * slot as home, InputHandler drags it, and Throw on release either plays it to
 * SceneManager.throwPosition or animates it back home. Every MoveFromTo run on this card shares
 * the moving flag.
 */
using UnityEngine;
using System.Collections;

public class CardPick : MonoBehaviour {

	public bool				moving;

	public Transform 		oldParent;
	private Vector3			lastPosition;
	private Quaternion 		lastRotation;
	private Color 			fadeColor;
	private Color 			fullColor;
	private bool			beingThrown;

	public AudioClip		cardThrowSound;
	private AudioSource 	audioSource;
	
	[HideInInspector]
	public int 				cardArrayIndex;

	void OnEnable () {
		NotificationCenter.defaultCenter.addListener(OnPlayerInput, NotificationType.OnInputThrow);
		NotificationCenter.defaultCenter.addListener(OnPlayerDone, NotificationType.OnPlayerDone);
	}

	void OnDisable () {
		NotificationCenter.defaultCenter.removeListener(OnPlayerInput, NotificationType.OnInputThrow);
		NotificationCenter.defaultCenter.removeListener(OnPlayerDone, NotificationType.OnPlayerDone);
	}

	void OnDestroy () {
		NotificationCenter.defaultCenter.removeListener(OnPlayerInput, NotificationType.OnInputThrow);
		NotificationCenter.defaultCenter.removeListener(OnPlayerDone, NotificationType.OnPlayerDone);
	}

	void Start () {
		beingThrown = false;
		fadeColor = new Color(0.35f, 0.35f, 0.35f);
		fullColor = new Color(1f, 1f, 1f, 1f);
		cardArrayIndex = -1;

		// Dimmed with no collider, so InputHandler's raycast cannot grab the card until
		// OnPlayerInput enables it.
		gameObject.GetComponent<tk2dBaseSprite>().color = fadeColor;
		GetComponent<Collider>().enabled = false;
		audioSource = GetComponent<AudioSource>();
	}

	public void Init (int arrayPositionIndex, bool doAnimate) {
		if (doAnimate) {
			Routine.make(MoveFromTo(transform.localPosition, Vector3.zero, Quaternion.Euler(Vector3.zero), Vector3.one, 0.1f, false)).Start();
		}
		else {
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
		oldParent = transform.parent;
		// The slot's own position, where the card comes to rest after the snap or the animation,
		// is what Throw measures against.
		lastPosition = oldParent.position;
		lastRotation = transform.rotation;
		cardArrayIndex = arrayPositionIndex;
	}

	void FixedUpdate () {
	}

	void Update () {

	}

	public void Throw () {
		// Set before OnPlayerDone is posted below: this card receives that notification too, and
		// the flag keeps it from dimming itself.
		beingThrown = true;
		// Check if the card was thrown or was set back in its original position
		if (Vector3.Distance(transform.position, lastPosition) > 200) {
			// Plays only if the card went upward and no card already sits at the throw spot;
			// otherwise it returns home.
			if (transform.position.y - lastPosition.y > 0 && SceneManager.throwPosition.childCount == 0) {
				// With the collider gone, the played card can no longer be raycast and picked up
				// again.
				Destroy(GetComponent<BoxCollider>());
				this.transform.parent = SceneManager.throwPosition;
				gameObject.layer = 1;
				Notification cardThrown = new Notification(NotificationType.OnPlayerDone, cardArrayIndex);
				
				audioSource.PlayOneShot(cardThrowSound);
				Routine.make(WaitAndFireMsg(cardThrown, 0.0f)).Start();
				// thrown is true, so this animation runs even while a return animation holds
				// moving; its end posts OnCardThrow.
				Routine.make(MoveFromTo(transform.localPosition, Vector3.zero, Quaternion.Euler(Vector3.zero), new Vector3(0.7f, 0.7f, 0.7f), 0.3f, true)).Start();
			}
			else {
				transform.parent = oldParent;
				beingThrown = false;
				Routine.make(MoveFromTo(transform.localPosition, Vector3.zero, Quaternion.Euler(Vector3.zero), Vector3.one, 0.4f, false)).Start();
			}
		}
		else {
			transform.parent = oldParent;
			beingThrown = false;
			Routine.make(MoveFromTo(transform.localPosition, Vector3.zero, Quaternion.Euler(Vector3.zero), Vector3.one, 0.4f, false)).Start();
		}
	}

	/// <summary>
	/// Does nothing if an animation is already running on this card, so a second call while moving
	/// is dropped rather than queued; only a throw always runs, so its OnCardThrow goes out.
	/// cardSize is not applied.
	/// </summary>
	IEnumerator MoveFromTo (Vector3 pointA, Vector3 pointB, Quaternion cardRotation, Vector3 cardSize, float time, bool thrown) {
		if (!moving || thrown) {
			moving = true;
			float t = 0f;
			while (t < 1.0f) {
				// At 60 fps with time 0.4, t grows by about 0.042 a frame, so the move takes about
				// 24 frames; Vector3.Lerp clamps t above 1, so the card ends exactly at pointB.
				t += Time.deltaTime / time;
				transform.localPosition = Vector3.Lerp(pointA, pointB, t);
				// Lerps from the current rotation rather than a fixed start, so the turn eases in
				// and reaches cardRotation once t hits 1.
				transform.localRotation = Quaternion.Lerp(transform.localRotation, cardRotation, t);
				yield return 0;
			}
			moving = false;

			if (thrown) {
				// Carries the card's GameObject and goes out 0.1 s after the card lands.
				Notification cardDropped = new Notification(NotificationType.OnCardThrow, gameObject);
				Routine.make(WaitAndFireMsg(cardDropped, 0.1f)).Start();
			}
		}
	}

	IEnumerator WaitAndFireMsg (Notification note, float waitTime) {
		yield return new WaitForSeconds(waitTime);
		NotificationCenter.defaultCenter.postNotification(note);
	}

	void OnPlayerInput (Notification note) {
		// userInfo must hold a boxed int, or the unboxing cast throws.
		CardSigns sign = (CardSigns)(int)note.userInfo;

		switch(sign) {
			case CardSigns.Hearts: 
				// The suit is read from the first letter of the GameObject's name, so a Hearts
				// prompt lights only cards whose names start with 'h'; NoSign lights every card.
				if (gameObject.name[0] == 'h') {
					gameObject.GetComponent<tk2dSprite>().color = fullColor;
					GetComponent<Collider>().enabled = true;
				}
				break;
			case CardSigns.Diamonds: 
				if (gameObject.name[0] == 'd') {
					gameObject.GetComponent<tk2dSprite>().color = fullColor;
					GetComponent<Collider>().enabled = true;
				}
				break;
			case CardSigns.Clubs: 
				if (gameObject.name[0] == 'c') {
					gameObject.GetComponent<tk2dSprite>().color = fullColor;
					GetComponent<Collider>().enabled = true;
				}
				break;
			case CardSigns.Spades: 
				if (gameObject.name[0] == 's') {
					gameObject.GetComponent<tk2dSprite>().color = fullColor;
					GetComponent<Collider>().enabled = true;
				}
				break;
			case CardSigns.NoSign: 
				gameObject.GetComponent<tk2dSprite>().color = fullColor;
				GetComponent<Collider>().enabled = true;
				break;
		}
		
	}

	void OnPlayerDone (Notification note) {
		Debug.Log("Done Throwing");
		// A card already thrown keeps full colour and its collider state.
		if (beingThrown)
			return;
			
		gameObject.GetComponent<tk2dSprite>().color = fadeColor;
		GetComponent<Collider>().enabled = false;
	}

}
