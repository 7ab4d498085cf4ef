// Stand-in for the publisher SDK's InventoryStateData (TabTale): owned item quantities by item key.
using System.Collections.Generic;

namespace TabTale
{
    public class InventoryStateData : IStateData
    {
        public Dictionary<string, int> items = new Dictionary<string, int>();

        public string GetStateName() { return "InventoryState"; }
        public string ToLogString() { return "InventoryState: " + items.Count + " items"; }
        public IStateData Clone() { return new InventoryStateData { items = new Dictionary<string, int>(items) }; }
    }
}
