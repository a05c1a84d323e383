/*
 * Declares a view model that does not derive from BaseViewModel and holds no state, with an empty
 * parameterless constructor as its only member.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Services;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GalvoZo.Data;
using GalvoZo.Views;
using Plugin.LocalNotification;
using Plugin.LocalNotification.EventArgs;

namespace GalvoZo.ViewModel
{
    public class PositionsFilterPopUpViewModel
    {

        public PositionsFilterPopUpViewModel()
        {

           
        }
    }
}
