using UnityEngine;

/// <summary>
/// Base of the components whose methods the Animator's animation events call by name.
/// </summary>
public class BaseAnimationEventHandler : MonoBehaviour {
}
