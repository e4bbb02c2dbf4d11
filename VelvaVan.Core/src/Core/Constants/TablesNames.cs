/*
 * Defines the table names used by the local database as string constants, each equal to its own
 * field name. TablesNamesList yields 23 of the 26 names in a fixed order. WorkflowCountries, Users
 * and Users_Subscriptions are defined but never yielded, so code that walks the list does not
 * reach those three tables.
 */
using System.Collections.Generic;

namespace VelvaVan.Core.Constants
{
    public static class TablesNames
    {
        public const string Discussions = "Discussions";
        public const string WorkflowCountries = "WorkflowCountries";
        public const string CurtainWalls = "CurtainWalls";
        public const string TypicalDocuments = "TypicalDocuments";
        public const string ProfessionalServiceDocuments = "ProfessionalServiceDocuments";
        public const string Instances = "Instances";
        public const string InstanceClasses = "InstanceClasses";
        public const string Joints = "Joints";
        public const string Conditions = "Conditions";
        public const string ConditionValues = "ConditionValues";
        public const string Penetrations = "Penetrations";
        public const string EndoShields = "EndoShields";
        public const string Products = "Products";
        public const string ProfessionalServices = "ProfessionalServices";
        public const string Projects = "Projects";
        public const string ProjectLevels = "ProjectLevels";
        public const string Questions = "Questions";
        public const string EjRevisions = "EjRevisions";
        public const string SearchSuggestions = "SearchSuggestions";
        public const string Solutions = "Solutions";
        public const string Typicals = "Typicals";
        public const string Users = "Users";
        public const string UserSettings = "UserSettings";
        public const string Users_Subscriptions = "Users_Subscriptions";
        public const string Validations = "Validations";
        public const string SteelProtections = "SteelProtections";

        /// <summary>
        /// The iterator yields names in the order written here, not in declaration order, so a
        /// caller that processes tables one after another gets exactly this sequence. Adding a new
        /// constant has no effect on this list until a matching yield line is added.
        /// </summary>
        public static IEnumerable<string> TablesNamesList()
        {
            yield return TypicalDocuments;
            yield return ProfessionalServiceDocuments;
            yield return Validations;
            yield return InstanceClasses;
            yield return ConditionValues;
            yield return Conditions;
            yield return Products;
            yield return SearchSuggestions;
            yield return Typicals;
            yield return Instances;
            yield return Solutions;
            yield return Joints;
            yield return Penetrations;
            yield return Questions;
            yield return EjRevisions;
            yield return CurtainWalls;
            yield return EndoShields;
            yield return SteelProtections;
            yield return Discussions;
            yield return ProfessionalServices;
            yield return ProjectLevels;
            yield return Projects;
            yield return UserSettings;
        }
    }
}
