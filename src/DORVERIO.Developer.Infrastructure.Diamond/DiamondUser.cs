/*
 * Holds one registration with the engine: the constructor passes the callback table to
 * RegisterUser3 and keeps the returned id. The first Dispose unregisters that id and sets
 * DiamondProxy's finished event, and later calls do nothing.
 */
using System;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    public sealed class DiamondUser : IDisposable
    {
        public bool IsDisposed { get { return _isDisposed; } }
        private  bool _isDisposed;

        public uint UserId { get { return _userId; } set { _userId = value; } }
        private uint _userId;

        public DiamondUser(DiamondCallback diamondCalls)
        {
            _userId = DiamondIntegration.RegisterUser3(ref diamondCalls);
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
                DiamondIntegration.UnregisterUser(_userId);
                GC.SuppressFinalize(this);
                DiamondProxy.SetFinished();
            }
        }
    }
}
