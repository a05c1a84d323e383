/*
 * Contract for signing in with a name and password, which returns a token model, and for signing
 * out.
 */
using System;
using System.Threading.Tasks;
using GalvoZo.Models;

namespace GalvoZo.Interfaces;

public interface IAppUsersService : IDisposable
{
    Task<JwtTokenModel> AuthenticateUser(string userName, string password);
    void LogOutCurrentSession();
}
