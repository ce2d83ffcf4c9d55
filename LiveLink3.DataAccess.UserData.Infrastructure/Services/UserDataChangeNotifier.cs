/*
 * Sends the changed entity type to every subscribed handler; with no subscribers, Notify does
 * nothing.
 */
using System;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Services;

public class UserDataChangeNotifier
{
    public event Action<Type> Changed;

    public void Notify(Type entityType) => Changed?.Invoke(entityType);
}
