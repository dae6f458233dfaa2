/*
 * Builds a one-item menu section that shows the task's list title under a localized heading.
 * Choosing the item runs the request's GoToEditList.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Collections.Generic;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
    public class TaskRequestListSetter : ITaskRequestSetter
    {
        public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
        {
            var section = new MenuSection { Label = Heading,
                                            Items = new List<MenuItem>
                                            {
                                                new MenuItem
                                                {
                                                    Label = userTask.ListTitle,
                                                    Action = userTaskRequest.GoToEditList
                                                }
                                            }
                                        };

            userTaskRequest.SetListOption(section);
        }
        
       /// <summary>
       /// The heading is read from the resources when the setter is constructed and is kept for the
       /// life of that instance.
       /// </summary>
       public string Heading = AppResources.List;
    }
}
