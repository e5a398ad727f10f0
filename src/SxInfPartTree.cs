/*
 * Builds a tree of part information in which each node holds a part entity, an optional SxInfPart,
 * an extra string, its children and a link back to its parent. The copy constructors rebuild a
 * whole subtree recursively. Each copied child is linked to its new parent, and then the children
 * are sorted with CompareTo, so a copy's child order can differ from the source's.
 */
using System;

namespace sxnet
{
    public class SxInfPartTree : IComparable<SxInfPartTree>
    {
        public SxEntPart entpart;
        public SxInfPartTree[] child_list;
        public SxInfPartTree parent;
        public SxInfPart inf;
        public string ex_inf;

        /// <summary>
        /// No constructor copies this; every constructor starts it as null.
        /// </summary>
        internal SxObjArray child_array;

        internal SxInfPartTree()
        {
            entpart = null;
            child_list = null;
            parent = null;
            inf = null;
            ex_inf = null;
            child_array = null;
        }

        internal SxInfPartTree(SxInfPartTree parent, SxInfPartTree tree)
        {
            entpart = tree.entpart;
            this.parent = parent;
            if (tree.inf == null)
            {
                inf = null;
            }
            else
            {
                // inf is duplicated through SxInfPart's own copy constructor, while entpart and
                // ex_inf are kept as shared references.
                inf = new SxInfPart(tree.inf);
            }
            ex_inf = tree.ex_inf;
            child_array = null;
            if (tree.child_list == null)
            {
                child_list = null;
                return;
            }
            child_list = new SxInfPartTree[tree.child_list.Length];
            for (int i = 0; i < child_list.Length; i++)
            {
                child_list[i] = new SxInfPartTree(this, tree.child_list[i]);
            }
            // Sorting runs after every child is built, so each child's own subtree is already
            // sorted by then.
            Array.Sort(child_list);
        }

        /// <summary>
        /// Public copy entry point: the new root has no parent.
        /// </summary>
        public SxInfPartTree(SxInfPartTree tree) : this(null, tree)
        {
        }

        public int CompareTo(SxInfPartTree tree)
        {
            // A null argument, or one without inf, ranks this node after it, and this check comes
            // before this node's own inf is looked at.
            if (tree == null || tree.inf == null)
            {
                return 1;
            }
            if (inf == null)
            {
                return -1;
            }
            // Orders by name, then by path, using string.CompareTo, which compares under the
            // current culture. For example, names "A" and "B" put A first, and two nodes both
            // named "A" fall back to their paths.
            int num = inf.name.CompareTo(tree.inf.name);
            if (num == 0)
            {
                num = inf.path.CompareTo(tree.inf.path);
            }
            return num;
        }
    }
}
