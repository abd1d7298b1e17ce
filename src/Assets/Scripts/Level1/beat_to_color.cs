/*
 * Splits the audio spectrum into bands whose width doubles from one band to the next. When the
 * second band passes a threshold, it switches a light to a random different colour, then waits out
 * a 0.3 s cooldown. Start sizes the band array and schedules check about 15 times a second; Update
 * reads the bands.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class beat_to_color : MonoBehaviour
{
    public int numOfSamples=512;
    public bool useLights;
    public bool useDrawPeriod;
    public float[] freqData;
    public float[] band;
    public Color[] colors;

    Color lastColorUsed;
    Color currentColor;
    bool isChangingColor;
    public AudioSource aSource;
    public GameObject[] g;
    public Light light;

    void Start()
    {
        freqData = new float[numOfSamples];

        var log2 = freqData.Length;
        // n & (n-1) is zero only for powers of two (512 & 511 = 0). Otherwise Start returns before
        // band is allocated or check is scheduled.
        if ((log2 & (log2 - 1)) != 0)
        {
            Debug.LogError("freqData length " + log2 + " is not a power of 2!!! Min: 64, Max: 8192.");
            return;
        }


        // Counts halvings until zero: 512 gives i = 9, so band gets 10 entries.
        int i = 0;
        for (int j = 0; j < freqData.Length; j++)
        {
            log2 /= 2;
            if (log2 <= 0) break;

            i++;
        }

        band = new float[i + 1];
        for (int j = 0; j < band.Length; j++)
        {
            band[j] = 0;
        }
        InvokeRepeating("check", 0, 0.0666666667f);
    }
    void check()
    {
        aSource.GetSpectrumData(freqData, 0, FFTWindow.Rectangular);

        int count = 0;
        int level = 2;
        for (int i = 0; i < freqData.Length; i++)
        {
            float data = freqData[i];
            float recordedData = band[count];
            band[count] = data > recordedData ? data : recordedData;

            // Band k collects the peak of samples 2^k−1 through 2^(k+1)−2. Band 0 is sample 0,
            // band 1 is samples 1–2, and band 2 is 3–6. With 512 samples, the last band holds only
            // sample 511.
            if (i > level - 3)
            {
                count++;
                level *= 2;
                band[count] = 0;
            }
        }
    }

    void Update ()
    {
        if (useLights)
        {
            if (band[1] > 0.45f&&!isChangingColor)
            {
                changeColor();
            }
        }
    }
    void changeColor()
    {
        isChangingColor = true;
        int index = Random.Range(0, colors.Length);
        // Picking the light's current colour triggers another pick by recursion.
        if (colors[index] == light.color)
        {
            changeColor();
            return;
        }
        light.color = colors[index];
        StartCoroutine("canChangeColorAgain");
    }
    void changeColorAgainTrue()
    {
        isChangingColor = false;
    }
    IEnumerator canChangeColorAgain()
    {
        yield return new WaitForSeconds(0.3f);
        isChangingColor = false;
    }
}
