// Stand-in for the transitions package: TransitionIn shows the panel (activates its object),
// TransitionOut hides it.
using UnityEngine;

namespace BeautifulTransitions.Scripts.Transitions.Components.GameObject
{
    public abstract class TransitionBase : MonoBehaviour
    {
        public void TransitionIn() => gameObject.SetActive(true);
        public void TransitionOut() => gameObject.SetActive(false);
    }

    public class TransitionMoveTraget : TransitionBase { }

    public class TransitionFade : TransitionBase { }
}
