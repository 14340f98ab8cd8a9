// Stand-in for the survey service's data: the user and quests read from the XML data file, and the
// invitees added while the stand-in runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IntegrationService
{
    public class Option
    {
        public string Code;
        public string Label;
        public string Weight;
        public bool IsOther;
    }

    public class Question
    {
        public string Id;
        public string Title;
        public bool IsMultiSelect;
        public List<Option> Options;
    }

    public class Answer
    {
        public string QuestionId;
        public List<string> Codes;
        public string OtherText;
    }

    public class Response
    {
        public string Email;
        public string Sms;
        public DateTime Time;
        public List<Answer> Answers;
    }

    public class Invitee
    {
        public int ContactId;
        public string Email = "";
        public string Sms = "";
        public int LanguageId;
        public string DistributionPrioritization;
        public bool AddAsInvitee;
        public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    public class Quest
    {
        public int QuestId;
        public string SecurityLock;
        public List<string> FieldNames;
        public List<Question> Questions;
        public List<Response> Responses;
        public List<Invitee> Invitees = new List<Invitee>();
    }

    public class ServiceData
    {
        public string UserName;
        public string Password;
        public List<Quest> Quests;

        public static ServiceData Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            XElement user = root.Element("User");
            return new ServiceData
            {
                UserName = (string)user.Attribute("Name"),
                Password = (string)user.Attribute("Password"),
                Quests = root.Elements("Quest").Select(q => new Quest
                {
                    QuestId = (int)q.Attribute("QuestId"),
                    SecurityLock = (string)q.Attribute("SecurityLock"),
                    FieldNames = q.Elements("Field").Select(f => f.Value).ToList(),
                    Questions = q.Elements("Question").Select(question => new Question
                    {
                        Id = (string)question.Attribute("Id"),
                        Title = (string)question.Attribute("Title"),
                        IsMultiSelect = (string)question.Attribute("Type") == "Multi",
                        Options = question.Elements("Option").Select(o => new Option
                        {
                            Code = (string)o.Attribute("Code"),
                            Label = (string)o.Attribute("Label"),
                            Weight = (string)o.Attribute("Weight"),
                            IsOther = (bool?)o.Attribute("Other") ?? false
                        }).ToList()
                    }).ToList(),
                    Responses = q.Elements("Response").Select(r => new Response
                    {
                        Email = (string)r.Attribute("Email"),
                        Sms = (string)r.Attribute("SMS"),
                        Time = DateTime.Parse((string)r.Attribute("Time"), CultureInfo.InvariantCulture),
                        Answers = r.Elements("Answer").Select(a => new Answer
                        {
                            QuestionId = (string)a.Attribute("Question"),
                            Codes = ((string)a.Attribute("Codes")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                            OtherText = (string)a.Attribute("Other") ?? ""
                        }).ToList()
                    }).ToList()
                }).ToList()
            };
        }
    }
}
