/// <summary>
/// Chance rolls in percent.
/// </summary>
public class Probablity {

	/// <summary>
	/// True with that chance in 100: 30 passes for rolls 0 to 29.
	/// </summary>
	public static bool IsProbablity(float percent) {
		return UnityEngine.Random.Range(0, 100) < percent;
	}
}
