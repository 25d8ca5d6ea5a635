/*
 * Dims the Light on this object as the object tagged Player moves away, looking the player up
 * again on every frame.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class Proximity : MonoBehaviour
    {

		#region Fields

        [SerializeField]
        public Vector3 LightPosition;

        [SerializeField]
        public float Distance;

        [SerializeField]
        public Vector3 PlayerPosition;
		
		#endregion


		#region Methods
		
        // Use this for initialization
        private void Start()
        {
        }


        // Update is called once per frame
        private void Update()
        {
            PlayerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
            LightPosition = this.transform.position;
            Distance = Vector3.Distance(this.LightPosition, this.PlayerPosition);
            // Intensity falls by one for each unit of distance, starting from 8: at 3 units it is
            // 5, and at 8 units it is 0.
            this.gameObject.GetComponent<Light>().intensity = (this.Distance * -1) + 8;
        }

		#endregion
    }
}
