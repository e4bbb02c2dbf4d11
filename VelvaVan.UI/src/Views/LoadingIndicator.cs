/*
 * Flips the view back and forth about its X and Y axes, in turn, while it is visible and attached
 * under a page, and hides it when the command bus reports a UI-disable command. A change to height
 * or visibility starts a long-running background loop unless the _isRunning flag shows one is
 * already going. The loop subscribes to the bus again and, on each pass, checks visibility, parent
 * and enclosing page; when any check fails it clears the flag, unsubscribes and exits. Stop sets
 * IsVisible to false, so the loop ends at its next check.
 */
using System;
using System.Threading.Tasks;
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix;
using Pelvilix.Enums;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Xamarin.Forms;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.Views
{
    public class LoadingIndicator : View
    {
        private bool _isRunning;

        /// <summary>
        /// Subscribes to the command bus so a UI disable hides the indicator; the loop below
        /// subscribes again each time it starts and unsubscribes once it stops.
        /// </summary>
        public LoadingIndicator()
        {
            DependencyService.Instance.Get<ICommandsBus>().CommandExecutedOriginal += LoadingIndicator_CommandExecuted;
        }

        private void LoadingIndicator_CommandExecuted(enCommand command, object param = null)
        {
            if (command == enCommand.UiDisable)
            {
                IsVisible = false;
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == HeightProperty.PropertyName || propertyName == IsVisibleProperty.PropertyName)
            {
                if (_isRunning)
                {
                    return;
                }
                else
                {
                    Task.Factory.StartNew(async () =>
                      {
                          if (_isRunning)
                          {
                              return;
                          }

                          _isRunning = true;
                          // Removing before adding leaves one subscription, though the constructor
                          // has already added one; the loop drops it again when it exits, so a
                          // later run needs this line to attach it once more.
                          DependencyService.Instance.Get<ICommandsBus>().CommandExecutedOriginal -= LoadingIndicator_CommandExecuted;
                          DependencyService.Instance.Get<ICommandsBus>().CommandExecutedOriginal += LoadingIndicator_CommandExecuted;
                          bool direction = true;
                          var rotationX = 180d;
                          var rotationY = 180d;

                          while (true)
                          {
                              if (!IsVisible || Parent == null || this.GetLastParent<ContentPage>() == null)
                              {
                                  _isRunning = false;
                                  DependencyService.Instance.Get<ICommandsBus>().CommandExecutedOriginal -= LoadingIndicator_CommandExecuted;
                                  break;
                              }

                              if (direction)
                              {
                                  await this.RotateXTo(rotationX, 400);
                                  // X targets alternate 180, 0, 180…, and Y steps run between X
                                  // steps, so the sequence is X to 180, Y to 180, X to 0, Y to 0,
                                  // then it repeats.
                                  rotationX = rotationX == 180 ? 0 : 180;
                              }
                              else
                              {
                                  await this.RotateYTo(rotationY, 400);
                                  rotationY = rotationY == 180 ? 0 : 180;
                              }

                              direction = !direction;
                              // Each 400 ms rotation is followed by a 0.6 s pause, so one step
                              // takes about one second.
                              await Task.Delay(TimeSpan.FromSeconds(0.6));
                          }
                      }, TaskCreationOptions.LongRunning);
                }
            }
        }

        public void Stop()
        {
            this.IsVisible = false;
        }
    }
}
