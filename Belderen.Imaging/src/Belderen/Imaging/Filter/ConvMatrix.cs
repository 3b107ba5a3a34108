namespace Belderen.Imaging.Filter
{
    /// <summary>
    /// A 3x3 convolution kernel: each result channel is the weighted sum of the pixel and its
    /// eight neighbours, divided by Factor, plus Offset.
    /// </summary>
    public class ConvMatrix
    {
        /// <summary>The nine weights, row by row from the top left.</summary>
        public int[] Kernel;
        public int Factor;
        public int Offset;

        /// <summary>The identity kernel: the centre weight 1, the rest 0.</summary>
        public ConvMatrix() : this(1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0)
        {
        }

        public ConvMatrix(int factor, int offset, params int[] kernel)
        {
            Factor = factor;
            Offset = offset;
            Kernel = kernel;
        }
    }
}
