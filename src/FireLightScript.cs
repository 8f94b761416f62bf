/*
 * Flickers a light each frame by sampling Perlin noise at a random x and the current time, then
 * mapping the result between minIntensity and maxIntensity with Lerp.
 */
using UnityEngine;

public class FireLightScript : MonoBehaviour {
    public Light fireLight;
    private float random;
    public float minIntensity = 0.25f;
    public float maxIntensity = 0.5f;
 
    void Update()
    {
        random = Random.Range(0.0f, 150.0f);
        float noise = Mathf.PerlinNoise(random, Time.time);
        fireLight.GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
    }
}
