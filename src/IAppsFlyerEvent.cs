/// <summary>
/// Sends one flattened event string ("name,key,value,...") to the analytics side of a platform.
/// </summary>
public interface IAppsFlyerEvent {
	void trackEvent(string parameters);
}
