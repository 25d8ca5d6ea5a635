/*
 * Turns the object in fixed steps: once Speed seconds have built up, it applies Direction as a
 * Euler rotation in degrees in local space and restarts the count, so a larger Speed means slower
 * turning.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class LightAnimator : MonoBehaviour
    {

		#region Fields

        [SerializeField]
        public float Speed;

        [SerializeField]
        public Vector3 Direction;
        
        private float dTime = 0f;
		
		#endregion
		
		#region Methods

        // Use this for initialization
        private void Start()
        {
        }


        // Update is called once per frame
        private void Update()
        {
            dTime += Time.deltaTime;
            if (dTime >= Speed)
            {
                dTime = 0;
                this.transform.Rotate(Direction);
            }
        }
		
		#endregion
    }
}
