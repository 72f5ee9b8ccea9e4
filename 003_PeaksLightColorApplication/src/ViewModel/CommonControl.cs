/*
 * Shared helpers for view code. IsError turns a result code into an error dialog, and StartCommand
 * and EndCommand bracket a long operation. StartCommand shows the wait cursor and disables the
 * triggering control, and EndCommand re-enables it. The owner given at construction becomes the
 * parent of error dialogs.
 */
using System;
using Dradevio.CSLS100P;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using Peaks_LightColorApplication.Model;
using System.Windows.Input;

namespace Peaks_LightColorApplication.ViewModel
{
    public class CommonControl
    {
        //-----API-----
        private JigLightColorMISDK comApi;
        //--------------
        private object parentWnd;

        public CommonControl(JigLightColorMISDK api, object owner)
        {
            this.comApi = api;
            this.parentWnd = owner;
        }

        /// <summary>
        /// Codes 0 and 10 count as success and return false. Any other code shows an error dialog
        /// and returns true, so callers can stop on true.
        /// </summary>
        public bool IsError(int code)
        {
            bool bRet = false;
            ErrorMessageTable eMsg = new ErrorMessageTable();
            switch (code)
            {
                case 0:
                case 10:
                    break;
                default:
                    // The dialog is parented to the owner when it is a Window; otherwise this
                    // object is passed instead.
                    if (this.parentWnd is Window)
                    {
                        eMsg.DisplayErrorMessage(
                            (Window)this.parentWnd, code, ErrorIcon.Error, MessageBoxButton.OK);
                    }
                    else
                    {
                        eMsg.DisplayErrorMessage(
                            this, code, ErrorIcon.Error, MessageBoxButton.OK);
                    }
                    bRet = true;
                    break;
            }

            return bRet;
        }

        public void EndCommand(object ctl)
        {
            Mouse.OverrideCursor = null;
            // Matches on the exact runtime type name, so a subclass of ComboBox or TextBlock is
            // not re-enabled; any other control only gets the cursor reset.
            if (ctl.GetType().Name.Equals("ComboBox"))
            {
                ((ComboBox)ctl).IsEnabled = true;
            }
            else if (ctl.GetType().Name.Equals("TextBlock"))
            {
                ((TextBlock)ctl).IsEnabled = true;
            }
        }

        public void StartCommand(object ctl)
        {
            // The override applies across the whole application until EndCommand sets it back to
            // null, so each StartCommand needs a matching EndCommand.
            Mouse.OverrideCursor = Cursors.Wait;
            if (ctl.GetType().Name.Equals("ComboBox"))
            {
                ((ComboBox)ctl).IsEnabled = false;
            }
            else if (ctl.GetType().Name.Equals("TextBlock"))
            {
                ((TextBlock)ctl).IsEnabled = false;
            }
        }
    }
}
