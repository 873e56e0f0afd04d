/// <summary>
/// Notification permission states numbered 0 to 2, with NotDetermined as the zero default.
/// </summary>
public enum OSNotificationPermission {
	NotDetermined = 0,
  	Denied = 1,
  	Authorized =  2
}
