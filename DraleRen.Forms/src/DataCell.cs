/*
 * Holds mutable public state for one cell: position, old and new bytes, two-character buffer,
 * typed count.
 */
namespace DraleRen.Forms {
    internal class DataCell
    {
        public int index;
        public byte oldValue;
        public byte newValue;
        public char[] tmpValue;
        public short typed;

        public DataCell() 
        {
            this.tmpValue = new char[2];
            this.tmpValue[0] = '0';
            this.tmpValue[1] = '0';
            this.newValue = (byte)0;
            this.oldValue = (byte)0;
            // Starts at -1, below any zero-based index.
            this.index = -1;
            this.typed = 0;
        }
    }
}
