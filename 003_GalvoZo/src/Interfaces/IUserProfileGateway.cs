/*
 * Asynchronous contract for the stored profile of the logged-in user: reading it, adding its
 * settings, clearing its credentials, and updating its name and password.
 */
using System;
using System.Threading.Tasks;
using GalvoZo.Models;

namespace GalvoZo.Interfaces;

interface IUserProfileGateway : IDisposable
{
    Task<UserProfileModel> GetLogedInUser();
    Task<int> AddUserProfileSettings(UserProfileModel dboUser);
    Task<bool> ClearUserCredentials(UserProfileModel dboUser);
    Task<bool> UpdateUserNameAndPassword(UserProfileModel dboUser);
}
