/*
 * Base message for NotificationCenter: a type to route on and an optional untyped payload that
 * listeners cast back, such as a seat number or card object.
 */
using UnityEngine;

public class Notification {

     public NotificationType type;
     public object userInfo;

     public Notification(NotificationType type) 
     {
          this.type = type;
     }
     
     public Notification(NotificationType type, object userInfo) 
     {
          this.type = type;
          this.userInfo = userInfo;
     }
}
