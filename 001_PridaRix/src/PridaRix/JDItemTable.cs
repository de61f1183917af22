/*
 * Builds a shared item table on first lookup, then returns the stored entry for the requested item
 * type.
 */
using UnityEngine;

namespace PridaRix {
   
    partial class JDItemTable {

        public static System.Collections.Hashtable _items = null;

        public static TorchItemDef.ItemData GetItemData(TorchItemDef.ItemType id) {
            if (_items == null) {
                // Assigned before CreateItemDataTable runs, so that call finds _items non-null.
                _items = new System.Collections.Hashtable();
                CreateItemDataTable();
            }
            return (TorchItemDef.ItemData)_items[id];
        }
    }

}	// end of namespace
