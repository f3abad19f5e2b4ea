using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the gifs' addresses and picks one at random for a gif image.
/// </summary>
public class MyGifHandler : MonoBehaviour
{
    public static MyGifHandler instance;
    public List<string> Gifs = new List<string>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A gif other than the one the image shows now, or null where there is none.
    /// </summary>
    public string GetRandomGif(UniGifImage image)
    {
        List<string> others = Gifs.FindAll(gif => gif != image.gifUrl);
        if (others.Count == 0)
        {
            return null;
        }
        return others[Random.Range(0, others.Count)];
    }
}
