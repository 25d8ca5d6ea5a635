/*
 * Makes the intensity of the Light on the same GameObject swing along a cosine of game time.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class LightPulse : MonoBehaviour
    {

		#region Fields

        [SerializeField]
        public float Speed;

        [SerializeField]
        public float MaxIntensity;

        [SerializeField]
        public bool pulseOffset ;

        private float speedModifier ;		
		#endregion
		
		#region Methods

        // Use this for initialization
        private void Start()
        {

            // Each instance gets its own value from 0 to 0.25, used only when pulseOffset is set,
            // so lights with the same Speed drift out of step.
            this.speedModifier = Random.Range(0, 0.25f);
        }

        // Update is called once per frame
        private void Update()
        {
            float modifier;
            if(this.pulseOffset)
            {
                modifier = this.speedModifier;
            }
            else
            {
                modifier = 0;
            }            
            // The cosine repeats every 4 times (Speed minus modifier) seconds; with Speed 2 and no
            // offset, a full cycle takes 8 seconds.
            float v = Time.time / (this.Speed - modifier) * 0.5f * Mathf.PI;

            // Intensity swings between 0.5 minus MaxIntensity and 0.5 plus MaxIntensity.
            float i = Mathf.Cos(v) * this.MaxIntensity + 0.5f;

            this.gameObject.GetComponent<Light>().intensity= i;


           
        }
		
		#endregion
    }
}
