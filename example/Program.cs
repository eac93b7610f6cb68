using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace AlchemyProps.Example
{
    /// <summary>
    /// The host's part: starts the game with the mod, then lists the hammer's "Alchemy Props"
    /// pieces, or with "place prefab" does what a player does with one piece.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameHost.Start(typeof(AlchemyPropsPlugin).Assembly);
            List<GameObject> pieces = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_buildPieces.m_pieces
                .FindAll(prefab => prefab.GetComponent<Piece>().m_category == "Alchemy Props");

            // Only exactly two arguments with "place" first take this path; "place" alone or extra
            // arguments fall through to the listing.
            if (args.Length == 2 && args[0] == "place")
            {
                GameObject prefab = pieces.Find(piece => piece.name == args[1]);

                if (prefab == null)
                {
                    Console.WriteLine("No piece named " + args[1] + " in the Alchemy Props category.");
                    return 1;
                }

                Place(prefab);
                return 0;
            }

            foreach (GameObject prefab in pieces)
            {
                Piece piece = prefab.GetComponent<Piece>();
                // Each requirement becomes "item xamount", plus " (recoverable)" when it is given
                // back, so Wood 2 recoverable and Resin 1 not give "Wood x2 (recoverable), Resin
                // x1".
                string cost = string.Join(", ", piece.m_resources.Select(r => r.m_resItem.name + " x" + r.m_amount + (r.m_recover ? " (recoverable)" : "")));
                string comfort = piece.m_comfort > 0 ? " | comfort " + piece.m_comfort + " " + piece.m_comfortGroup : "";
                Console.WriteLine(prefab.name + " | " + piece.m_name + " | " + cost + " | " + piece.m_craftingStation.name + " | " + piece.m_usage + comfort);
            }

            Console.WriteLine(pieces.Count + " pieces");
            return 0;
        }

        private static void Place(GameObject prefab)
        {
            GameObject placed = Object.Instantiate(prefab);
            Console.WriteLine("placed " + placed.name + ", effects: " + Names(placed.GetComponent<Piece>().m_placeEffect.Create()));

            Interactable interactable = placed.GetComponent<Interactable>();

            if (interactable != null)
            {
                Humanoid player = new GameObject("Player").AddComponent<Humanoid>();

                // Two rounds show a switch and its reverse: a LightToggle piece goes from on to
                // off, then back on, with the hover text following.
                for (int i = 0; i < 2; i++)
                {
                    Console.WriteLine("hover: " + placed.GetComponent<Hoverable>().GetHoverText().Replace("\n", " | "));
                    interactable.Interact(player, false, false);
                    Console.WriteLine("used, lights: " + string.Join(", ", placed.GetComponentsInChildren<Light>().Select(l => l.enabled ? "on" : "off")));
                }
            }

            // Only the destruction effects are created; the placed copy itself stays.
            Console.WriteLine("removed, effects: " + Names(placed.GetComponent<WearNTear>().m_destroyedEffect.Create()));
        }

        private static string Names(GameObject[] objects)
        {
            return string.Join(", ", objects.Select(o => o.name));
        }
    }
}
