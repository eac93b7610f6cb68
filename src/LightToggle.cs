using UnityEngine;

namespace AlchemyProps
{
    /// <summary>
    /// Lets a player switch a placed candle or light off and on. The state is kept in the piece's
    /// ZDO, so a piece that wakes again shows the state it was left in; lights start on.
    /// </summary>
    public class LightToggle : MonoBehaviour, Interactable, Hoverable
    {
        private const string LitKey = "AlchemyProps_lit";

        private ZNetView m_nview;
        private Piece m_piece;

        private void Awake()
        {
            m_nview = GetComponent<ZNetView>();
            m_piece = GetComponent<Piece>();

            // A prefab, or a piece that is not placed, has no ZDO and keeps its lights as they are.
            if (m_nview.GetZDO() == null)
            {
                return;
            }

            SetLights(IsLit());
        }

        public bool Interact(Humanoid user, bool hold, bool alt)
        {
            if (hold)
            {
                return false;
            }

            bool lit = !IsLit();
            m_nview.GetZDO().Set(LitKey, lit);
            SetLights(lit);
            return true;
        }

        public string GetHoverText()
        {
            return m_piece.m_name + "\n[E] " + (IsLit() ? "Turn off" : "Turn on");
        }

        private bool IsLit()
        {
            return m_nview.GetZDO().GetBool(LitKey, true);
        }

        private void SetLights(bool lit)
        {
            foreach (Light light in GetComponentsInChildren<Light>())
            {
                light.enabled = lit;
            }
        }
    }
}
