// Stands in for the grayscale camera image effect (ClGame.SetGrayScaleEffect switches it with enabled).
// Rendering is not done here: a plain behaviour.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
