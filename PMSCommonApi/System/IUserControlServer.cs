using System;

namespace PMSCommonApi.System
{
    /// <summary>
    /// A registry of user-control types by token that creates them on request.
    /// </summary>
    public interface IUserControlServer
    {
        void RegisterModule(string aModuleToken, Type t);

        void UnRegisterModule(string aModuleToken);

        int GetModuleCount();

        string GetModuleToken(int index);

        IPmsUserControl CreateModule(string aModuleToken, string aModuleLabel, string aModuleRef, string aModuleDescription = "");
    }
}
