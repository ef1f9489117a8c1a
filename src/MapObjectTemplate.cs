public partial class MapObjectTemplate
{
    /// <summary>
    /// Lookup key in msData; Tem joins multi-part keys with colons to match it.
    /// </summary>
    public string key;
    public string PrefabPath; 
    public string AnimationAudio;
    public string SpecialState;
    public bool IsSpecial;
    public int Multiple;
    public string WeatherParticle;
    public string WeatherAudio;

}
