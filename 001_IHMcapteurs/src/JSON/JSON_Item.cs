/*
 * Ten public string fields that JSON_Loader fills from a JSON array and then indexes by mcc
 * followed by mnc.
 */
namespace IHM_capteurs.JSON
{
    public class JSON_Item
    {
        public string type;
        public string countryName;
        public string countryCode;
        public string mcc;
        public string mnc;
        public string brand;
        public string @operator;
        public string status;
        public string bands;
        public string notes;
    }    
}
