// Stand-ins for the outside assets the scripts use (not rebuilt): SmoothFollow, the camera follow
// script, holds the values HulkDamage sets; RCC_CarControllerV3, the car's physics controller, and
// WeaponController, a shooter's gun, are components the scripts only switch on and off;
// UniGifImage, the GIF library's component, decodes and draws nothing: DisplayMyGif records the gif
// it now shows.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public float distance;
    public float height;
    public float rotationDamping;
    public float heightDamping;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class WeaponController : MonoBehaviour
{
}

public class UniGifImage : MonoBehaviour
{
    public string gifUrl;

    public void DisplayMyGif(string url)
    {
        gifUrl = url;
        Debug.Log("UniGifImage shows " + url);
    }
}
