/*
 * Pairs a string key with display text. The parameterless constructor leaves both values null, and
 * the other constructor sets both at once.
 */
namespace Soldetia.Common
{
    public  class ListKeyValue
    {
        private string _key;
        private string _text;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public ListKeyValue() 
        {

        }

        public ListKeyValue(string key, string text)
        {
            _key = key;
            _text = text;
        }


    }
}
