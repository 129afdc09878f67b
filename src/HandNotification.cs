/*
 * Notification carrying a hand of card strings, posted by Player.SetHand.
 */
using UnityEngine;

public class HandNotification : Notification {

     public string[] hand;

     public HandNotification (NotificationType type, string[] hand) : base(type) 
     {
          this.hand = hand;
     }
}
