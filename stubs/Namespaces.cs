// Stand-ins for the namespaces that the scripts only name in a using (Unity's scene management and
// ads, DOTween, Anima2D): nothing in them is called, so they are empty.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
namespace DG.Tweening { }
namespace Anima2D { }
