// Stand-in for the VMS plug-in SDK (VideoOS.Platform): the VMS configuration's items, registered by the host.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform
{
    public class Configuration
    {
        public static Configuration Instance { get; } = new Configuration();

        private readonly Dictionary<Tuple<Guid, Guid, Guid>, Item> _items = new Dictionary<Tuple<Guid, Guid, Guid>, Item>();

        /// <summary>
        /// Registers an item of the plug-in under its kind and id.
        /// </summary>
        public void AddItem(Guid pluginId, Item item)
        {
            _items[Tuple.Create(pluginId, item.FQID.Kind, item.FQID.ObjectId)] = item;
        }

        /// <summary>
        /// The item registered under that plug-in id, kind and id, else null.
        /// </summary>
        public Item GetItemConfiguration(Guid pluginId, Guid kind, Guid id)
        {
            Item item;
            _items.TryGetValue(Tuple.Create(pluginId, kind, id), out item);
            return item;
        }
    }

    public class Item
    {
        public FQID FQID { get; set; }

        public string Name { get; set; }
    }

    public class FQID
    {
        public Guid ObjectId { get; set; }

        public Guid Kind { get; set; }
    }
}
