/*
 * Wires a display button to the shared gif handler: each click asks MyGifHandler for a random gif
 * bound to the serialized UniGifImage and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UniGifTest : MonoBehaviour
{
    [SerializeField]
    private InputField m_inputField = null;
    [SerializeField]
    private UniGifImage m_uniGifImage = null;

    public System.Collections.Generic.List<string> AllUrls = new System.Collections.Generic.List<string>();

    public void OnClickDisplayButton()
    {
        if (m_uniGifImage == null)
        {
            return;
        }

        var gifManager = MyGifHandler.instance.GetRandomGif(m_uniGifImage);
        // A null result means no gif came back, and the click then does nothing.
        if (gifManager != null)
            m_uniGifImage.DisplayMyGif(gifManager);
    }

}
