/*
 * Drives one opponent seat's table visuals: thrown cards, bid and Talbeh banners, a timed text
 * banner, an avatar, a plus-one sign and a turn glow. ThrowCard clones a card, removes its
 * CardPick component, parents it under throwPosition and animates it there with MoveFromTo. When
 * the animation ends, an OnCardThrow notification carrying the clone goes to NotificationCenter.
 * Each banner follows one pattern: set the text of its first child's tk2dTextMesh, call Commit so
 * the mesh rebuilds, then switch the banner object on or off.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityArabicSupport;

public class EnemyScene : MonoBehaviour {

	public GameObject BiddingBanner;

	public Transform throwPosition;
	public Transform tarneebPosition;
	public GameObject Talbeh_Banner;

	public GameObject Bitching_Banner;
	public GameObject pluseOneSign;
	public GameObject glow;

	public float bitchingFadeTime;
	private float bitchingStartTime;

	public AudioClip cardThrowSound;
	private AudioSource audioSource;

	public string[] hand;

	bool moving = false;

	void OnEnable()
	{
	}

	// Use this for initialization
	void Start () {
		// ThrowCard plays its sound through this, so it depends on Start having run first.
		audioSource = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {

	}

	public void ThrowCard(GameObject card)
	{
		GameObject cardChild = Instantiate(card, transform.position, Quaternion.identity) as GameObject;
		// Instantiate adds "(Clone)" to the name, so cutting from the first "(" restores the
		// source name, for example "Card(Clone)" becomes "Card"; a name without "(" makes IndexOf
		// return -1 and Remove throw.
		cardChild.name=cardChild.name.Remove(cardChild.name.IndexOf("("));

		Destroy(cardChild.GetComponent<CardPick>());
		cardChild.transform.parent = throwPosition;

		cardChild.layer=1;

		audioSource.PlayOneShot(cardThrowSound);

		// Moves the card from its current local position to the origin of throwPosition, turning
		// it toward the parent's rotation over 0.2 seconds.
		StartCoroutine(MoveFromTo(cardChild, cardChild.transform.localPosition, Vector3.zero, cardChild.transform.parent.rotation, new Vector3(0.7f, 0.7f, 0.7f), 0.2f));
	}

	private IEnumerator MoveFromTo(GameObject g, Vector3 pointA, Vector3 pointB, Quaternion cardRotation, Vector3 cardSize, float time)
	{
		// moving lets only one animation run at a time: a throw started during another animation
		// leaves that card where it spawned and posts no notification for it.
		if(!moving)
		{
			moving = true;
			float t = 0f;
			while(t < 1.0f)
			{
				// Each frame t grows by the share of the duration that has passed; with time 0.2
				// at 60 fps that is about 0.083 a frame, so about 12 frames. Lerp clamps t once it
				// passes 1.
				t += Time.deltaTime/time;
				g.transform.localPosition = Vector3.Lerp(pointA, pointB, t);
				g.transform.rotation = Quaternion.Lerp(transform.rotation, cardRotation, t);
				yield return 0;
			}
			moving = false;
			Notification cardDropped = new Notification (NotificationType.OnCardThrow, g);
			// The notification is posted from WaitAndFireMsg after a zero-second WaitForSeconds,
			// not directly in this loop.
			Routine.make (WaitAndFireMsg (cardDropped, 0)).Start ();
		}
	}

	IEnumerator WaitAndFireMsg( Notification note, float waitTime )
	{
		yield return new WaitForSeconds( waitTime );
		NotificationCenter.defaultCenter.postNotification (note);
	}

	#region(Bitch)

	public void ShowBitch(string bitch)
	{
		Bitching_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = ArabicFixer.Fix (bitch);

		Bitching_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
		Bitching_Banner.SetActive (true);

		StartCoroutine (BannerTimer ());
	}

	IEnumerator BannerTimer()
	{
		// The start time is a shared field, and every running timer reads it, so all of them end
		// bitchingFadeTime after the latest ShowBitch call.
		bitchingStartTime=Time.time;
		while (Time.time<bitchingStartTime+bitchingFadeTime) {

			yield return null;
		}

		HideBitch ();
	}

	void HideBitch()
	{
		Bitching_Banner.SetActive (false);
	}

	#endregion

	/// <summary>
	/// Shows the bid.
	/// </summary>
	/// <param name="bid">Bid.</param>
	public void ShowBid(int bid)
	{
		BiddingBanner.SetActive (true);

		// A bid of zero or less shows a fixed Arabic text instead of a number.
		if(bid>0)
			BiddingBanner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = (bid).ToString();
		else
			BiddingBanner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = ArabicFixer.Fix("تمرير");

		BiddingBanner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
	}

	public void HideBid()
	{
		BiddingBanner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
		BiddingBanner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
		BiddingBanner.SetActive (false);
	}

	public void Avatar(GameObject avatar)
	{
		GameObject avatarChild=Instantiate(avatar, transform.position, Quaternion.identity) as GameObject;
		avatarChild.transform.parent=transform;
		avatarChild.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Shows the tarneeb and tarneeb bid
	/// </summary>
	public void ShowTarneebAndBid(GameObject tarneebSign, int bid)
	{
		GameObject tarneeb=Instantiate(tarneebSign, tarneebPosition.position, Quaternion.identity) as GameObject;

		tarneeb.transform.parent=tarneebPosition;
		tarneeb.transform.localScale = Vector3.one;

		Talbeh_Banner.SetActive (true);
		Talbeh_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = (bid).ToString();
		Talbeh_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
	}

	/// <summary>
	/// Hides the tarneeb and tarneeb bid.
	/// </summary>
	public void HideTarneebAndBid ()
	{
		// Only the first child is destroyed, so after two ShowTarneebAndBid calls one sign stays.
		if(tarneebPosition.childCount>0)
			Destroy(tarneebPosition.GetChild (0).gameObject);

		Talbeh_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
		Talbeh_Banner.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
		Talbeh_Banner.SetActive (false);
	}

	public void PluseOneSign()
	{
		// Spawned at a fixed world offset of (50, -10, -100) from this seat and left unparented.
		Instantiate(pluseOneSign, transform.position+new Vector3 (50, -10, -100), Quaternion.identity);
	}

	public void TurnOn()
	{
		glow.SetActive (true);
	}

	public void TurnOff()
	{
		glow.SetActive (false);
	}
}
