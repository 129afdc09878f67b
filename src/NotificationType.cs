/// <summary>
/// Every message the scripts send each other through NotificationCenter.
/// </summary>
public enum NotificationType {
	OnDistributeCards,
	OnDistributeEnemyCards,
	OnSceneDistAnimDone,
	OnPhaseBidding,
	OnInputBid,
	OnPlayerBid,
	OnSceneShowBid,
	OnBid,
	OnPhasePickingTarneeb,
	OnStartPickingTarneeb,
	OnInputPickTarneeb,
	OnTarneebPicked,
	OnPhaseBeginRound,
	OnStartPlaying,
	OnInputThrow,
	OnPlayerDone,
	OnEnemyPlay,
	OnCardThrow,
	OnChangeCurrentPlayer,
	OnSetDone,
	OnRoundDone,
	OnStartNewRound,
	OnGamePause
}
