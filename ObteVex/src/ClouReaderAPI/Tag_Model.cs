namespace ClouReaderAPI.Models
{
    /// <summary>
    /// One tag read: EPC, TID (only for a TID read) and the antenna 1-4 it was seen on.
    /// </summary>
    public class Tag_Model
    {
        public string EPC { get; set; }

        public string TID { get; set; }

        public int ANT_NUM { get; set; }
    }
}
