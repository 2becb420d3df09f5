/*
 * Returns a new fixed two-element string array on each call: a skin name, then a lowercase form
 * ending in a period.
 */
using DevExpress.UserSkins;

namespace DevExpress.UserSkins{
    public class SyleDex {
        public string[] get_SkinInfo1() {
            return new string[2]
            {
                "DORVERIO Silver",
                "dorverio silver."
            };
        }
    }
}
