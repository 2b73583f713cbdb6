/// <summary>
/// Destroys the GameObject this component is attached to whenever KillMe is called.
/// </summary>
[System.Serializable]
public class SelfDestructor : UnityEngine.MonoBehaviour
{
 public void KillMe ()
	{
			UnityEngine.Object.Destroy(gameObject);
	}
}
