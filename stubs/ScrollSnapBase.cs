// Stand-in for the Unity UI Extensions add-on's ScrollSnapBase; not its code. It does not scroll:
// it keeps the page it was told to go to.
namespace UnityEngine.UI.Extensions
{
    public class ScrollSnapBase : Component
    {
        public int page;
        public void GoToScreen(int screenIndex) => page = screenIndex;
    }
}
