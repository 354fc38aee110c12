/*
 * Binary tree node; IsLeaf tells whether Symbol or the Left/Right children apply.
 */
#pragma warning disable

internal sealed class HuffmanNode
{
    internal bool IsLeaf;

    internal ushort Symbol;

    internal HuffmanNode Left;

    internal HuffmanNode Right;

}
