namespace PELBEZA.NASCCL
{
    /// <summary>
    /// These boxes are used several places for transforming data from/to the underlying engine. They are also used for generating salt values.
    /// These exist for two reasons:
    ///     To stop others from easily decompressing NASCCL streams elsewhere.
    ///     To never have that salt value turn into pure nonsense.
    /// </summary>
    internal class HardcodedSaltValues
    {
        /// <summary>
        /// The number of boxes in the 2D array.
        /// </summary>
        public const int BoxCount = 64;

        /// <summary>
        /// The number of values inside the boxes.
        /// </summary>
        public const int ValueCount = 256;

        /// <summary>
        /// These boxes are used several places for transforming data from/to the underlying engine. They are also used for generating salt values.
        /// These exist for two reasons:
        ///     To stop others from easily decompressing NASCCL streams elsewhere.
        ///     To never have that salt value turn into pure nonsense.
        /// </summary>
        //Placeholder: the salt table values (BoxCount rows of ValueCount values each) are to be supplied here.
        public static readonly ushort[,] Boxes = new ushort[BoxCount, ValueCount];

        /// <summary>
        /// Returns a hardcoded key value based on another key value.
        /// </summary>
        /// <param name="keyBuffer">The buffer to be used to calculate the hardcoded key value(s).</param>
        public static ushort[,] BuildKeyBoxes(byte[] keyBuffer)
        {
            // variablePart carries over from every earlier value, including across boxes, so each
            // entry depends on all entries before it and the loop order matters.
            var variablePart = 0;
            var keyBufferPosition = 0;
            // A null key throws NullReferenceException here.
            var keyLength = keyBuffer.Length;
            var result = new ushort[BoxCount, ValueCount];

            for (var boxIndex = 0; boxIndex < BoxCount; boxIndex++)
            {
                for (var v = 0; v < ValueCount; v++)
                {
                    // The key is reused cyclically; an empty key throws IndexOutOfRangeException
                    // on its first read.
                    if (keyBufferPosition == keyLength)
                        keyBufferPosition = 0;

                    //This is about as inefficient as I could possibly make this.
                    variablePart = (byte)((keyBuffer[keyBufferPosition] * ((v + 1) * (boxIndex + 1))) ^ Boxes[boxIndex, (keyBuffer[keyBufferPosition] ^ variablePart) % 255]);
                    // The byte cast above keeps every entry in 0..255 although the array is
                    // ushort. For example, key byte 200 at v=1, boxIndex=1 gives 200*2*2=800, of
                    // which only the low eight bits survive the cast, XORed with the box value.
                    result[boxIndex, v] = (ushort)(variablePart);

                    keyBufferPosition++;
                }
            }

            return result;
        }
    }
}
