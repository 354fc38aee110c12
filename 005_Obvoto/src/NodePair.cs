/*
 * Holds two tree nodes, First and Second; both start out null.
 */
#pragma warning disable

internal sealed class NodePair
{
    public NodePair()
    {
    }

    internal HuffmanNode First;

    internal HuffmanNode Second;
}
