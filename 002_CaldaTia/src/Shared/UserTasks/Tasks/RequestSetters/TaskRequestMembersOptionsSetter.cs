/*
 * Builds the task members menu section with view, add and remove items, each wired to the matching
 * navigation method on the request. It then hands the section to the request.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Collections.Generic;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
   public class TaskRequestMembersOptionsSetter : ITaskRequestSetter
   {
      public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
      {
         // Items keep this order. Each Action is bound to this request instance, so the section
         // navigates only for the request it was built for.
         var section = new MenuSection { Label = SectionHeading,
                                         Items = new List<MenuItem>
                                         {
                                            new MenuItem{ Label = ViewMembersLabel,
                                                          Action = userTaskRequest.GoToViewTaskMembers},
                                            new MenuItem { Label = AddMembersLabel,
                                                           Action = userTaskRequest.GoToAddTaskMembers },
                                            new MenuItem { Label = RemoveMembersLabel,
                                                           Action = userTaskRequest.GoToRemoveTaskMembers }
                                         }
         };

         userTaskRequest.SetMembersOptions(section);
      }

       /// <summary>
       /// These public labels are filled from localized resources when the setter is constructed.
       /// They can be replaced before Set is called to change the wording.
       /// </summary>
       public string SectionHeading = AppResources.TaskMembers;
       public string ViewMembersLabel = AppResources.ViewTaskMembers;
       public string AddMembersLabel = AppResources.AddTaskMembers;
       public string RemoveMembersLabel = AppResources.RemoveTaskMembers;
   }
}
