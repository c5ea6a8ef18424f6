/*
 * Pairs a code with a title, and the comparer treats two items as equal when their Code strings
 * match, whatever their titles are. It can be passed to sets or dictionaries so that items are
 * deduplicated by code.
 */
using System.Collections.Generic;

namespace GartaRex {

    public class ichibaItem {
        public string Code;
        public string Title;

        public ichibaItem(string code, string title) {
            Code = code;
            Title = title;
        }
    }

    public class IchibaComparer : EqualityComparer<ichibaItem> {
        public override bool Equals(ichibaItem x, ichibaItem y) {
            // object.Equals returns true when both are the same reference or both are null.
            if (object.Equals(x, y))
                return true;

            if (x == null || y == null)
                return false;

            return x.Code == y.Code;
        }

        public override int GetHashCode(ichibaItem obj) {
            // Only Code feeds the hash, which keeps it consistent with Equals. A null item or a
            // null Code throws here.
            return obj.Code.GetHashCode();
        }
    }
}
