/*
 * Drives the intensity of the Light on the same GameObject from the loudness of one frequency band
 * of the audio being heard. Every sampleRate seconds, Update asks BandVolume for the band picked
 * by Range and stores the result in Bass, Mids or Highs, setting the other two to zero. It then
 * writes that value to the Light. BandVolume reads a new spectrum on each call and maps hertz to
 * bins using the fMax that Start sets, so Start must run first.
 */
namespace LightMixer.Scripts
{
    using UnityEngine;

    public class AudioPulse : MonoBehaviour
    {

		#region Fields

        [SerializeField]
        public double Bass;

        [SerializeField]
        public double Mids;

        [SerializeField]
        public double Highs;

        [SerializeField]
        public int Range; // 1 = Bass, 2 = Mids, 3 = Highs

        [SerializeField]
        public float Max;

        [SerializeField]
        public float sampleRate;
        private float fMax;
        private float[] spectrum = new float[512];

        private float updateDelayDelta = 0.00f;
		
		#endregion

		#region Methods


        // Use this for initialization
        private void Start()
        {
            // Half the output sample rate is the highest frequency the spectrum covers, so the 512
            // bins span 0 to fMax; at 48000 Hz, fMax is 24000 and each bin is about 47 Hz wide.
            fMax = AudioSettings.outputSampleRate / 2;
        }


        private float BandVolume(float fLow, float fHigh)
        {
            float v = 0;
            float totalV = 0;
            fLow = Mathf.Clamp(fLow, 20, fMax); // limit low...
            // Keeping the high edge at or above the low edge means n2 is never below n1, so the
            // mean below always divides by at least one bin.
            fHigh = Mathf.Clamp(fHigh, fLow, fMax); // and high frequencies

            AudioListener.GetSpectrumData(this.spectrum, 0, FFTWindow.BlackmanHarris);
            // Hertz to bin index: with fMax at 24000, the 200 to 1200 Hz band gives n1 =
            // floor(200*512/24000) = 4 and n2 = floor(25.6) = 25, which is 22 bins.
            int n1 = Mathf.FloorToInt(fLow * spectrum.Length / fMax);
            int n2 = Mathf.FloorToInt(fHigh * spectrum.Length / fMax);

            // Sums the bins n1 to n2, the ones it divides by below.
            for (int i = n1; i <= n2; i++)
            {
                totalV += this.spectrum[i];
            }


            // The mean of the bins summed.
            v = totalV / (n2 - n1 + 1);

            return v * 1000; // for use with ligts, we need to normalize
            // values to a bigger range; depending on your use,
            // just change a factor here...
        }


        // Update is called once per frame
        private void Update()
        {
            this.updateDelayDelta += Time.deltaTime;
            // sampleRate is a delay in seconds between reads, not an audio rate; the counter
            // resets only after a read, so the frames in between change nothing.
            if (this.updateDelayDelta >= sampleRate)
            {
                double bassValue = 0;
                double midsValue = 0;
                double highsValue = 0;

                switch (Range)
                {
                    case 1:
                        // Only the band chosen by Range is measured, and only the bass result is
                        // divided by 10; a Range outside 1 to 3 leaves all three values at zero
                        // and the light unchanged.
                        bassValue = BandVolume(0, 200) / 10;
                        break;
                    case 2:
                        midsValue = BandVolume(200, 1200);
                        break;
                    case 3:
                        highsValue = BandVolume(1200, 9600);
                        break;
                }

                this.Bass = bassValue;
                this.Mids = midsValue;
                this.Highs = highsValue;

                switch (Range)
                {
                    case 1:
                        // A value at or above Max turns the light off rather than being capped at
                        // Max.
                        if (bassValue < Max)
                        {
                            this.gameObject.GetComponent<Light>().intensity = (float)bassValue;
                        }
                        else
                        {
                            this.gameObject.GetComponent<Light>().intensity = 0;
                        }
                        break;
                    case 2:
                        if (midsValue < Max)
                        {
                            this.gameObject.GetComponent<Light>().intensity = (float)midsValue;
                        }
                        else
                        {
                            this.gameObject.GetComponent<Light>().intensity = 0;
                        }
                        break;
                    case 3:
                        if (highsValue < Max)
                        {
                            this.gameObject.GetComponent<Light>().intensity = (float)highsValue;
                        }
                        else
                        {
                            this.gameObject.GetComponent<Light>().intensity = 0;
                        }
                        break;
                }

                this.updateDelayDelta = 0;
            }
        }
		
		#endregion
    }
}
