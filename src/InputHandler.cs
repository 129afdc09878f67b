/*
 * Turns pointer input into card drags and drives the bid and trump dialogs. Each frame it casts a
 * ray from the third camera, grabs a card on touch or mouse press, detaches it from its parent,
 * keeps it on the ray and hands it to CardPick.Throw on mouse release. OnInputBid and
 * OnInputPickTarneeb open the bid or suit buttons with a scale-up. The Bid and suit methods post
 * OnPlayerBid or OnTarneebPicked, and the last bid, kept in bid, is sent again with the trump
 * pick, so a bid must come first.
 */
using UnityEngine;
using System.Collections;

public class InputHandler : MonoBehaviour {

	RaycastHit 				hit;
	Ray ray;
	Transform 				heldCard;
	public Transform 		throwPoint;
	public GameObject 		bidButtons;
	public GameObject 		bidButton7;
	public GameObject 		bidButton8;
	public GameObject 		bidButton9;
	public GameObject 		bidButton10;
	public GameObject 		bidButton11;
	public GameObject 		bidButton13;
	public GameObject 		bidButtonPass;
	public GameObject 		backgroundDim;
	public GameObject 		TarneebButtons;
	public LayerMask 		layerMask;
	public float 			scaleSpeed;
	
	int 					bid;

	void OnEnable () {
		NotificationCenter.defaultCenter.addListener(OnInputBid, NotificationType.OnInputBid);
		NotificationCenter.defaultCenter.addListener(OnInputTarneed, NotificationType.OnInputPickTarneeb);
		NotificationCenter.defaultCenter.addListener(OnInputThrow, NotificationType.OnInputThrow);
	}

	void OnDestroy () {
		NotificationCenter.defaultCenter.removeListener(OnInputBid, NotificationType.OnInputBid);
		NotificationCenter.defaultCenter.removeListener(OnInputTarneed, NotificationType.OnInputPickTarneeb);
		NotificationCenter.defaultCenter.removeListener(OnInputThrow, NotificationType.OnInputThrow);
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Indexes Camera.allCameras, so at least three enabled cameras must exist or the access
		// throws.
		ray = Camera.allCameras[2].ScreenPointToRay(Input.mousePosition);
		
		if (Input.touchCount > 0) {
			// When a touch exists, its position replaces the mouse position for this frame's ray.
			ray = Camera.allCameras[2].ScreenPointToRay(Input.GetTouch(0).position);
		}

		// First we check if were holding a card or not
		// If not then we raycast and see if we touched a card
		// When we first touch the card we take it out of its place

		if (Input.touchCount > 0 && !heldCard || Input.GetMouseButtonDown(0)) {
			// Reached on any touch while nothing is held, or on any mouse press even with a card
			// held, since && binds tighter than ||. Only colliders within 1000 units on layerMask
			// can be hit.
			if (Physics.Raycast(ray, out hit, 1000, layerMask)) {

				// Make sure we hit a card and not a reference object
				if (hit.transform.gameObject.tag == "block")  {
					// if its a reference card, return
					return;
				}
				// Set the held card and release it from its parent
				heldCard = hit.collider.transform;
				// Detached so the card follows the ray in world space; CardPick.Throw puts it back
				// under oldParent or the throw spot.
				heldCard.parent = null;
			}
		}

		// While holding the mouse button/touching move the held card
		// The card is always 300 units away from the camera and follows the ray
		if (heldCard) {
			// 300 units along the ray from the camera.
			heldCard.position = ray.GetPoint(300);
		}

		// When released check to see if the card is thrown off somewhere or not
		// If not, reset it
		// If its thrown, fire an event and position it in the center as thrown card
		if (heldCard && Input.GetMouseButtonUp(0)) {
			// The grabbed object must carry a CardPick component; heldCard is cleared so the next
			// press can grab again.
			heldCard.GetComponent<CardPick>().Throw();
			heldCard = null;
		}

	}

	void OnInputBid (Notification note) {
		// The cast throws unless the notification was posted as an InputBidNotification.
		InputBidNotification inputBid = (InputBidNotification)note;
		bidButtons.SetActive(true);

		// Every button is hidden first, so only the blocks below decide what shows.
		bidButton7.SetActive(false);
		bidButton8.SetActive(false);
		bidButton9.SetActive(false);
		bidButton10.SetActive(false);
		bidButton11.SetActive(false);
		bidButtonPass.SetActive(false);
		bidButton13.SetActive(false);
		backgroundDim.active = true;

		// Gradually show the buttons

		if (inputBid.highestBid < 7) {
			bidButton7.transform.localScale = Vector3.zero;
			bidButton8.transform.localScale = Vector3.zero;
			bidButton9.transform.localScale = Vector3.zero;
			bidButton10.transform.localScale = Vector3.zero;
			bidButton11.transform.localScale = Vector3.zero;

			bidButton7.SetActive(true);
			bidButton8.SetActive(true);
			bidButton9.SetActive(true);
			bidButton10.SetActive(true);
			bidButton11.SetActive(true);

			Routine.make(ScaleUp(bidButton7, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton8, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton9, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton10, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton11, Vector3.one, scaleSpeed)).Start();
		}
		if (inputBid.highestBid < 8) {
			bidButton8.transform.localScale = Vector3.zero;
			bidButton9.transform.localScale = Vector3.zero;
			bidButton10.transform.localScale = Vector3.zero;
			bidButton11.transform.localScale = Vector3.zero;
			
			bidButton8.SetActive(true);
			bidButton9.SetActive(true);
			bidButton10.SetActive(true);
			bidButton11.SetActive(true);
			
			Routine.make(ScaleUp(bidButton8, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton9, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton10, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton11, Vector3.one, scaleSpeed)).Start();
		}
		if (inputBid.highestBid < 9) {
			bidButton9.transform.localScale = Vector3.zero;
			bidButton10.transform.localScale = Vector3.zero;
			bidButton11.transform.localScale = Vector3.zero;
			
			bidButton9.SetActive(true);
			bidButton10.SetActive(true);
			bidButton11.SetActive(true);
			
			Routine.make(ScaleUp(bidButton9, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton10, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton11, Vector3.one, scaleSpeed)).Start();
		}
		if (inputBid.highestBid < 10) {
			bidButton10.transform.localScale = Vector3.zero;
			bidButton11.transform.localScale = Vector3.zero;
			
			bidButton10.SetActive(true);
			bidButton11.SetActive(true);
			
			Routine.make(ScaleUp(bidButton10, Vector3.one, scaleSpeed)).Start();
			Routine.make(ScaleUp(bidButton11, Vector3.one, scaleSpeed)).Start();
		}
		if (inputBid.highestBid < 11) {
			bidButton11.transform.localScale = Vector3.zero;
			
			bidButton11.SetActive(true);
			
			Routine.make(ScaleUp(bidButton11, Vector3.one, scaleSpeed)).Start();
		}
		// Pass is offered only when the notification allows it.
		if (inputBid.canPass) {
			bidButtonPass.transform.localScale = Vector3.zero;
			
			bidButtonPass.SetActive(true);
			
			Routine.make(ScaleUp(bidButtonPass, Vector3.one, scaleSpeed)).Start();
		}
		// Bid 13 is offered on every call, whatever the highest bid.
		bidButton13.transform.localScale = Vector3.zero;
		
		bidButton13.SetActive(true);
		
		Routine.make(ScaleUp(bidButton13, Vector3.one, scaleSpeed)).Start();
	}

	IEnumerator ScaleUp(GameObject go, Vector3 size, float speed) {
		// Each frame covers a share of the remaining gap: with speed 10 and a smoothDeltaTime of
		// 0.0167, x goes 0, 0.167, 0.306. With scaleSpeed 0 the scale stays at zero and the loop
		// keeps running.
		while (go.transform.localScale.x < size.x) {
			go.transform.localScale = Vector3.Lerp(go.transform.localScale, size, Time.smoothDeltaTime * speed);
			yield return 0;
		}
	}

	void OnInputTarneed (Notification note) {
		TarneebButtons.transform.localScale = Vector3.zero;
		TarneebButtons.SetActive(true);
		backgroundDim.active = true;
		Routine.make(ScaleUp(TarneebButtons, Vector3.one, scaleSpeed)).Start();
	}

	void OnInputThrow (Notification note) {
	}

	void Exit () {
		// Loads the scene by name, replacing the current one.
		Application.LoadLevel("menu");
	}

	void Restart () {
		Application.LoadLevel("game");
	}

	/// <summary>
	/// Each bid method posts its value, then hides the whole bid panel.
	/// </summary>
	void Bid7 () {
		PlayerBid(7);
		bidButtons.SetActive(false);
	}

	void Bid8 () {
		PlayerBid(8);
		bidButtons.SetActive(false);
	}

	void Bid9 () {
		PlayerBid(9);
		bidButtons.SetActive(false);
	}

	void Bid10 () {
		PlayerBid(10);
		bidButtons.SetActive(false);
	}

	void Bid11 () {
		PlayerBid(11);
		bidButtons.SetActive(false);
	}

	void Bid13 () {
		PlayerBid(13);
		bidButtons.SetActive(false);
	}

	void BidPass () {
		// Pass is sent as a bid of 0.
		PlayerBid(0);
		bidButtons.SetActive(false);
	}

	void PlayerBid (int bid) {
		// Stored so PickTarneeb can send it as the contract alongside the chosen suit.
		this.bid = bid;
		backgroundDim.active = false;
		Notification playerBid = new Notification(NotificationType.OnPlayerBid, bid);
		NotificationCenter.defaultCenter.postNotification(playerBid);
	}

	void HeartsButton () {
		PickTarneeb(CardSigns.Hearts);
	}

	void SpadesButton () {
		PickTarneeb(CardSigns.Spades);
	}

	void ClubsButton () {
		PickTarneeb(CardSigns.Clubs);
	}

	void DiamondsButton () {
		PickTarneeb(CardSigns.Diamonds);
	}

	void PickTarneeb (CardSigns sign) {
		TarneebNotification tarneeb = new TarneebNotification(NotificationType.OnTarneebPicked, sign, bid, 0);
		NotificationCenter.defaultCenter.postNotification(tarneeb);
		// The dim and the suit buttons are hidden only after the notification has been posted.
		backgroundDim.active = false;
		TarneebButtons.SetActive(false);
	}

}
