/*
 * After Delay seconds, fades a light by Down intensity per second and clamps it at zero; intensity
 * 2 with Down 1 takes two seconds.
 */
using UnityEngine;

public class csLightControl : MonoBehaviour
{
    public Light _lihgt;
    private float _time= 0;
    public float Delay = 0.5f;
    public float Down =1f;
    
    
    void Update()
    {
        _time += Time.deltaTime;
        if (_time > Delay)
        {
            if (_lihgt.intensity >0)
                _lihgt.intensity -= Time.deltaTime*Down;
            if (_lihgt.intensity <= 0)
                _lihgt.intensity = 0;
        }
    }
}
