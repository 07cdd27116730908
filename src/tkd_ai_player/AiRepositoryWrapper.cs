using tkd;

namespace tkd_ai_player
{
    /// <summary>
    /// Lets the AI read its text resources from the game's Repository.
    /// </summary>
    public class AiRepositoryWrapper : ITextResourceRepository
    {
        Repository repository;

        public AiRepositoryWrapper(Repository repository)
        {
            this.repository = repository;
        }

        public string LoadText(string path)
        {
            return repository.LoadText(path);
        }
    }
}
