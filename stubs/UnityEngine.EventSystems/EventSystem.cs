// Stand-in for Unity's EventSystem: which UI object is selected.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        GameObject selected;
        bool selecting;

        public GameObject currentSelectedGameObject { get { return selected; } }

        /// <summary>
        /// True while a selection is being made. Unity sends the deselect and select events then; the
        /// stand-in sends none, so nothing runs while it is true.
        /// </summary>
        public bool alreadySelecting { get { return selecting; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            selecting = true;
            this.selected = selected;
            selecting = false;
        }
    }
}
