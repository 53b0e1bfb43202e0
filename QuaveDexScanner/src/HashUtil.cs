internal sealed class HashUtil
{
	/// <summary>
	/// Null text yields 0, while an empty string yields the FNV offset basis 2166136261, so the two
	/// hash differently.
	/// </summary>
	internal static uint Fnv1aHash(string text)
	{
		uint hash = default;
		if (text != null)
		{
			hash = 2166136261u;
			for (int i = 0; i < text.Length; i++)
			{
				hash = (text[i] ^ hash) * 16777619u;
			}
		}
		return hash;
	}
}
