/// <summary>
/// Shrinks the object evenly on all three axes each frame, starting from a scale of 0.2 and losing
/// 0.5 per second.
/// </summary>
[System.Serializable]
public class Scaler : UnityEngine.MonoBehaviour
{
	public float CurrentScale;

	public Scaler()
	{
		CurrentScale = 0.2f;
	}

	public virtual void Update()
	{
		if (!(CurrentScale <= 0))
		{
			// At this rate 0.2 reaches zero after 0.4 seconds, and the last step can leave the
			// scale slightly below zero.
			CurrentScale -= UnityEngine.Time.deltaTime * 0.5f;
		}
        transform.localScale = new UnityEngine.Vector3(CurrentScale, CurrentScale, CurrentScale);
	}
}
