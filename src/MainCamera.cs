using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class MainCamera : MonoBehaviour
{
    /// <summary>
    /// Set every LateUpdate, so it holds the camera that ran most recently. Life reads it to face
    /// the camera.
    /// </summary>
    public static Transform CameraTransform;
    public Transform LevelUpPrefab;
	public float plusAngle = -90;
		public Transform target;
		public float distance = 7;
		public float height = 12;
		public float heightDamping = 2;
		public float rotationDamping =3;
		
		private float TempDistance;
		private float TempHeight;
		
		private float ZoomDistance;
		private float ZoomHeight;
        public int HeroLevelStorer;

		void Start()
		{
            TempDistance = distance;
            TempHeight = height;

            // With the defaults, the camera moves from distance 7 and height 12 to 5 and 10 when
            // the hero dies.
            ZoomDistance = distance -2;
            ZoomHeight = height - 2;
		}
		
		/// <summary>
		/// LateUpdate runs after the target has moved this frame, so the camera follows the final
		/// position without lagging.
		/// </summary>
		void LateUpdate()
		{
		    // Zooming runs before the early out, so distance and height switch even when there is
		    // no target.
		    Zooming();
            CameraTransform = transform;
			// Early out if we don't have a target
			if (!target)
			return;
			
			// Calculate the current rotation angles
			float currentRotationAngle = target.eulerAngles.y + plusAngle;
			float currentHeight = target.position.y + height;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (transform.eulerAngles.y, currentRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (transform.position.y, currentHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
            transform.position = target.position;
            // Places the camera distance units behind the target along the damped yaw. plusAngle,
            // -90 by default, rotates that offset by a quarter turn.
            transform.position = transform.position - currentRotation * Vector3.forward * distance;
            Vector3 position = transform.position;
            position.y = currentHeight;
           transform.position = position;
		  
			// Always look at the target
            transform.LookAt(target);
            playLevelUpSound();
		}
        public virtual void playLevelUpSound()
        {
            // A sound and effect play only when the level rises above last frame's value. A drop,
            // such as a reset after death, plays nothing.
            if ((GameState.HeroLevel > 0) && (GameState.HeroLevel > HeroLevelStorer))
            {
                audio.Play();
                // The level-up prefab always spawns at the world origin.
                Instantiate(LevelUpPrefab, Vector3.zero, Quaternion.identity);
            }
            HeroLevelStorer = GameState.HeroLevel;
        }

        public virtual void Zooming()
        {
            if (GameState.HeroIsAlive)
            {
                distance = TempDistance;
                height = TempHeight;
            }
            else
            {
                distance = ZoomDistance;
                height = ZoomHeight;
            }
        }
}
