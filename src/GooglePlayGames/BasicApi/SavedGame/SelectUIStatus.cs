/*
 * Saved-game picker results: positive values are a selection or a closed UI, and negatives are
 * errors numbered differently from SavedGameRequestStatus.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus
    {
        AuthenticationError = -3,
        BadInputError = -4,
        InternalError = -1,
        SavedGameSelected = 1,
        TimeoutError = -2,
        UserClosedUI = 2
    }
}
