/*
 * Tints the Light on the same GameObject from the audio spectrum, about every 0.0125 seconds. Each
 * read averages three ranges of bins, scales each average by 100 and adds it to the matching
 * channel of BaseColor.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class AudioPulseColor : MonoBehaviour
    {

		#region Fields

        [SerializeField]
        public Color BaseColor;

        private float[] spectrum = new float[512];

        private float updateDelay = 0.0125f;
        private float updateDelayDelta = 0.00f;
		
		#endregion


		#region Methods

        // Use this for initialization
        private void Start()
        {
        }


        // Update is called once per frame
        private void Update()
        {
            this.updateDelayDelta += Time.deltaTime;
            if (this.updateDelayDelta >= this.updateDelay)
            {
                AudioListener.GetSpectrumData(this.spectrum, 0, FFTWindow.BlackmanHarris);

                // The three loops share this index, so each loop starts where the last one
                // stopped: bins 1 to 99 feed red, 100 to 199 green and 200 to 510 blue, and bins 0
                // and 511 are never read.
                int i = 1;

                double Red = 0;
                int RedCount = 0;

                double Green = 0;
                int GreenCount = 0;

                double Blue = 0;
                int BlueCount = 0;

                // Red
                for (; i < 100; i++)
                {
                    // Only bins above zero are counted, so each mean covers the non-silent bins; a
                    // range with none gives 0 instead of a division by zero.
                    if (spectrum[i] > 0)
                    {
                        Red = Red + spectrum[i];
                        RedCount = RedCount + 1;
                    }
                }
                Red = RedCount > 0 ? Red / RedCount : 0;

                // Green
                for (; i < 200; i++)
                {
                    if (spectrum[i] > 0)
                    {
                        Green = Green + spectrum[i];
                        GreenCount = GreenCount + 1;
                    }
                }
                Green = GreenCount > 0 ? Green / GreenCount : 0;

                // Blue
                for (; i < 511; i++)
                {
                    if (spectrum[i] > 0)
                    {
                        Blue = Blue + spectrum[i];
                        BlueCount = BlueCount + 1;
                    }
                }
                Blue = BlueCount > 0 ? Blue / BlueCount : 0;

                // Example: a red mean of 0.004 adds 0.4 to BaseColor.r.
                this.gameObject.GetComponent<Light>().color = new Color(this.BaseColor.r + (float)Red * 100, this.BaseColor.g + (float)Green * 100, this.BaseColor.b + (float)Blue * 100);

                this.updateDelayDelta = 0;
            }
        }
		
		#endregion
    }
}
