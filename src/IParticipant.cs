using System.Collections.Generic;

/// <summary>
/// One seat at the table, human (Player) or computer (Enemy). GameMind, CardDeck and the agents
/// reach the seats only through this.
/// </summary>
public interface IParticipant {

	void SetHand(string[] playerHand);
	void ThrowCard(string card);
	void SetRightPlayer(IParticipant right);
	void SetPartner(IParticipant partner);
	void Bid(int highestBid, bool canPass);
	void PickTarneeb();
	void Play(CardSigns currentPlayingSign, int numberOfthrownCards);
	void ResetRound();
	void ResetSet();
	void RemoveAllListners();

	IParticipant PlayerOnRight { get; }
	CardSigns PreviousThrownCardSign { get; }
	int PreviousThrownCardNumber { get; }
	CardSigns CurrentThrownCardSign { get; }
	int CurrentThrownCardNumber { get; }
	int NumberOfWonSets { get; set; }
	int CurrentBid { get; }
	int PlayerNumber { get; }
	bool IsBidWinner { get; set; }

	List<string> Hand { get; }
	List<string> Hearts { get; }
	List<string> Diamonds { get; }
	List<string> Clubs { get; }
	List<string> Spades { get; }
}
