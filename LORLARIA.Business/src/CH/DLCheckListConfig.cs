using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace CH.Data
{
    /// <summary>
    /// Keeps the tree fields of the checklist configuration in step: HasChild, and ParentIDs (the
    /// ids of the ancestors from the root down, joined with ':'; empty for a root item).
    /// </summary>
    public static class DLCheckListConfig
    {
        /// <summary>
        /// Sets HasChild of the item and of its parent from whether they have children.
        /// </summary>
        public static void UpdateHaschildSettingsbyId(long id, long parentId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                foreach (var item in db.PI_ChecklistConfiguration.Where(a => a.ID == id || (parentId > 0 && a.ID == parentId)).ToList())
                {
                    long itemId = item.ID;
                    item.HasChild = db.PI_ChecklistConfiguration.Any(a => a.ParentId == itemId);
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Rebuilds ParentIDs of the item and of everything below it.
        /// </summary>
        public static void RegenerateParentIDs(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var item = db.PI_ChecklistConfiguration.FirstOrDefault(a => a.ID == id);
                if (item == null)
                    return;
                List<string> ancestors = new List<string>();
                var parent = item.ParentId == null ? null : db.PI_ChecklistConfiguration.FirstOrDefault(a => a.ID == item.ParentId);
                while (parent != null)
                {
                    ancestors.Insert(0, parent.ID.ToString());
                    long? next = parent.ParentId;
                    parent = next == null ? null : db.PI_ChecklistConfiguration.FirstOrDefault(a => a.ID == next);
                }
                item.ParentIDs = string.Join(":", ancestors);

                Queue<PI_ChecklistConfiguration> pending = new Queue<PI_ChecklistConfiguration>();
                pending.Enqueue(item);
                while (pending.Count > 0)
                {
                    var current = pending.Dequeue();
                    long currentId = current.ID;
                    string path = string.IsNullOrEmpty(current.ParentIDs) ? currentId.ToString() : current.ParentIDs + ":" + currentId;
                    foreach (var child in db.PI_ChecklistConfiguration.Where(a => a.ParentId == currentId).ToList())
                    {
                        child.ParentIDs = path;
                        pending.Enqueue(child);
                    }
                }
                db.SaveChanges();
            }
        }
    }
}
