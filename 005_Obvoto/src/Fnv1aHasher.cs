internal sealed class Fnv1aHasher
{
    internal static uint ComputeStringHash(string s)
    {
        // these two constants define the FNV-1a hash algorithm          
        const uint fnv_prime32 = 16777619u;
        const uint offset_basis32 = 2166136261u;
        // Null returns 0, not the offset basis, so null and empty strings hash differently.
        uint finalHash = 0;

        if (s != null)
        {
            // compute the hash of the string
            finalHash = offset_basis32;
            for (int i = 0; i < s.Length; ++i)
            {
                // Each whole UTF-16 char is XORed in, not each byte.
                finalHash ^= s[i];
                // In an unchecked context the multiply wraps modulo 2^32.
                finalHash *= fnv_prime32;
            }
        }

        return finalHash;
    }
}
