// Stand-in for the survey service's SOAP integration API: the three operations that the program
// calls, on the data of ServiceData.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using IntegrationUtility.ESSAPI;

namespace IntegrationService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    public class IntegrationService : IQuestBackIntegrationLibrary
    {
        private readonly ServiceData _data;
        private readonly string _exportDirectory;
        private readonly string _downloadAddress;

        public IntegrationService(ServiceData data, string exportDirectory, string downloadAddress)
        {
            _data = data;
            _exportDirectory = exportDirectory;
            _downloadAddress = downloadAddress;
        }

        /// <summary>
        /// Checks the user and the quest's SecurityLock, and returns the quest.
        /// </summary>
        private Quest Authorize(UserInfo userInfo, QuestInfo questInfo)
        {
            if (userInfo == null || userInfo.Username != _data.UserName || userInfo.Password != _data.Password)
            {
                throw new FaultException("Invalid user name or password.");
            }
            Quest quest = _data.Quests.FirstOrDefault(q => q.QuestId == questInfo?.QuestId);
            if (quest == null)
            {
                throw new FaultException("Quest " + questInfo?.QuestId + " does not exist.");
            }
            if (quest.SecurityLock != questInfo.SecurityLock)
            {
                throw new FaultException("Invalid SecurityLock for quest " + quest.QuestId + ".");
            }
            return quest;
        }

        /// <summary>
        /// The header line, then one line per invitee of the requested page.
        /// </summary>
        public RespondentList GetRespondentsData(UserInfo userInfo, QuestInfo questInfo, string delimiter, Paging paging)
        {
            Quest quest = Authorize(userInfo, questInfo);
            List<string> lines = new List<string>
            {
                string.Join(delimiter, new[] { "ContactId", "InvitationId", "Email", "SMS", "Language" }.Concat(quest.FieldNames))
            };
            foreach (Invitee invitee in quest.Invitees.Skip(paging.PageNo * paging.PageSize).Take(paging.PageSize))
            {
                string invitationId = invitee.AddAsInvitee ? invitee.ContactId.ToString() : "";
                IEnumerable<string> fieldValues = quest.FieldNames.Select(f => invitee.Fields.TryGetValue(f, out string value) ? value : "");
                lines.Add(string.Join(delimiter, new[] { invitee.ContactId.ToString(), invitationId, invitee.Email, invitee.Sms, invitee.LanguageId.ToString() }.Concat(fieldValues)));
            }
            return new RespondentList { RespondentData = lines.ToArray() };
        }

        /// <summary>
        /// Adds each line as an invitee, reading its values against the headers by position.
        /// </summary>
        public string AddRespondentsData(UserInfo userInfo, QuestInfo questInfo, RespondentsData respondentsData, int languageId)
        {
            Quest quest = Authorize(userInfo, questInfo);
            RespondentDataHeader[] headers = respondentsData.RespondentDataHeader;
            foreach (RespondentDataHeader header in headers.Where(h => !h.IsEmailField && !h.IsSmsField))
            {
                if (!quest.FieldNames.Contains(header.Title, StringComparer.OrdinalIgnoreCase))
                {
                    throw new FaultException("Unknown respondent data field: " + header.Title);
                }
            }

            int added = 0;
            foreach (string line in respondentsData.RespondentData)
            {
                string[] values = line.Split(new[] { respondentsData.Delimiter }, StringSplitOptions.None);
                if (values.Length != headers.Length)
                {
                    throw new FaultException(values.Length + " values for " + headers.Length + " headers: " + line);
                }
                Invitee invitee = new Invitee
                {
                    LanguageId = languageId,
                    DistributionPrioritization = respondentsData.DistributionPrioritization,
                    AddAsInvitee = respondentsData.AddAsInvitee
                };
                for (int index = 0; index < headers.Length; index++)
                {
                    if (headers[index].IsEmailField)
                    {
                        invitee.Email = values[index];
                    }
                    else if (headers[index].IsSmsField)
                    {
                        invitee.Sms = values[index];
                    }
                    else
                    {
                        if (headers[index].Type == RespondentHeaderType.Numeric && values[index] != ""
                            && !double.TryParse(values[index], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                        {
                            throw new FaultException("Respondent data field " + headers[index].Title + " is numeric: " + values[index]);
                        }
                        invitee.Fields[headers[index].Title] = values[index];
                    }
                }
                if (invitee.Email == "" && invitee.Sms == "")
                {
                    throw new FaultException("The respondent has neither an email address nor an SMS number.");
                }

                string contact = invitee.Email != "" ? invitee.Email : invitee.Sms;
                bool isDuplicate = quest.Invitees.Any(i => invitee.Email != ""
                    ? string.Equals(i.Email, invitee.Email, StringComparison.OrdinalIgnoreCase)
                    : i.Sms == invitee.Sms);
                if (isDuplicate && !respondentsData.AllowDuplicate)
                {
                    Console.WriteLine("Ignored duplicate {0} in quest {1}", contact, quest.QuestId);
                    continue;
                }
                invitee.ContactId = quest.Invitees.Count + 1;
                quest.Invitees.Add(invitee);
                added++;
                Console.WriteLine("Added invitee {0} to quest {1}: language {2}, prioritization {3}, invite {4}, fields {5}",
                    contact, quest.QuestId, languageId, invitee.DistributionPrioritization, invitee.AddAsInvitee,
                    string.Join(", ", invitee.Fields.Select(f => f.Key + "=" + f.Value)));
            }
            return "Added " + added + " respondent(s)";
        }

        /// <summary>
        /// Writes the export of the quest's responses and returns the link it is downloaded from.
        /// </summary>
        public ReportExportInfo GetReportExport(UserInfo userInfo, QuestInfo questInfo, ResponseFilter filter, ReportExportSettings settings)
        {
            Quest quest = Authorize(userInfo, questInfo);
            DataTable table = ResponseExport.BuildTable(quest, filter, settings);
            string fileName = ResponseExport.Write(table, settings, _exportDirectory);
            Console.WriteLine("Wrote export {0} of quest {1}: {2} response(s)", fileName, quest.QuestId, table.Rows.Count);
            return new ReportExportInfo { Link = _downloadAddress + fileName };
        }
    }
}
