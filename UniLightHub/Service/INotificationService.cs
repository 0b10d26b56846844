/*
 * Shows a message to the user; the hub page implements it.
 */
namespace UniLightHub.Service
{
    public interface INotificationService
    {
        void PostUserMessage(string message);
    }
}
