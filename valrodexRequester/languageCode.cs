/*
 * Pairs a language code with a display name, which ToString returns.
 */
namespace valrodexRequester
{
    public class languageCode
    {
        public string code ;
        public string langName;
        public override string ToString(){
            return langName;
        }
    }
}
