/*
 * Read-only contract describing a saved game: its descriptive text and image, file name, open
 * state, last modification time and total play time.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    public interface ISavedGameMetadata
    {
        string CoverImageURL { get; }

        string Description { get; }

        string Filename { get; }

        bool IsOpen { get; }

        DateTime LastModifiedTimestamp { get; }

        TimeSpan TotalTimePlayed { get; }
    }
}
