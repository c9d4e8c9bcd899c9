using ClouReaderAPI.Models;

namespace ClouReaderAPI.ClouInterface
{
    /// <summary>
    /// What a caller of CLReader receives: tags, connect/close notices and reader errors.
    /// Tags arrive on the reader's worker thread.
    /// </summary>
    public interface IAsynchronousMessage
    {
        void OutPutTags(Tag_Model tag);

        void PortConneting(string connID);

        void PortClosing(string connID);

        void WriteDebugMsg(string msg);
    }
}
