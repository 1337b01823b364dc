/*
 * Supplies a fixed pair of strings through one read-only property.
 */
namespace DevExpress.UserSkins {
    public class GallaRix {
        public GallaRix() { }
        public string[] SkinInfo1 {
            get {
                // Each read builds a new array, so edits to it never reach later reads.
                return new string[] {
                    "GallaRix",
                    "gallarix."};
            }
        }
    }
}
