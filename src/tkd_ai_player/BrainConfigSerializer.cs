/*
 * A text-loading interface and a settable static hook that turns a string into a BrainConfig; the
 * hook is null until assigned.
 */
using tkd;
using behavior;
using tkd_ai_brain;

namespace tkd_ai_player
{
	public interface ITextResourceRepository
	{
		string LoadText(string path);
	}

	public static class BrainConfigSerializer
	{
		public delegate BrainConfig Serializer(string s);
		public static Serializer Deserialize;
	}
}
