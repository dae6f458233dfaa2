/*
 * Builds a one-item Position section that shows the task's current position. Selecting the item
 * opens position editing at that value.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Collections.Generic;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
    public class TaskRequestPositionSetter : ITaskRequestSetter
    {
        public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
        {
            var section = new MenuSection { Label = AppResources.Position,
                                            Items = new List<MenuItem>
                                                    {
                                                        new MenuItem
                                                        {
                                                          // A task without a Position gets an empty label,
                                                          // because ToString on an empty nullable returns an
                                                          // empty string.
                                                          Label = userTask.Position.ToString(),
                                                          Action = () => { if (userTask.Position.HasValue) userTaskRequest.GoToEditPosition(userTask.Position.Value); }
                                                        }
                                                    }
                                            };
            
            userTaskRequest.SetPositionSection(section);
        }
    }
}
