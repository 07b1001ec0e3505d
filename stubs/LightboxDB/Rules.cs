// Stands in for the lightbox DB add-in's rules (Autodesk.LightboxDB.RulesEngine and the rules manager and
// changes tracker it gives LightboxCore): the rules come from an XML file (a <Rules> list of Rule); an
// add-in rule names an assembly, a class and a method (Action) that the engine calls with the lightbox
// project id and either the element (association rules) or the reference id and its changes (change rules).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore.Services;

namespace Autodesk.LightboxDB
{
    public class RulesManager : IRulesManager
    {
        private readonly RuleList m_rules;

        private RulesManager(RuleList rules) { m_rules = rules; }

        /// <summary>The rules of the file; none when there is no file.</summary>
        public static RulesManager Load(string path)
        {
            var rules = new RuleList();
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    rules.AddRange((List<Rule>)new XmlSerializer(typeof(List<Rule>), new XmlRootAttribute("Rules")).Deserialize(stream));
                }
            }
            return new RulesManager(rules);
        }

        public IRepository<Rule> GetRules() => m_rules;
        public List<Guid> GetRulesIds() => m_rules.Select(r => r.Id).ToList();
        public List<Guid> GetRulesByTrigger(RuleTriggerEnum trigger) => m_rules.Where(r => RuleTrigger.GetEnum(r.Trigger) == trigger).Select(r => r.Id).ToList();
        public Rule GetRuleById(Guid id) => m_rules.FirstOrDefault(r => r.Id == id);

        private class RuleList : List<Rule>, IRepository<Rule>
        {
            public event EventHandler<RepositoryModifiedEventArgs<Rule>> EntitiesAdded;
            public event EventHandler<RepositoryModifiedEventArgs<Rule>> EntitiesRemoved;
            public event EventHandler<RepositoryEntityModifiedArgs<Rule>> EntitiesModified;

            public new Rule Add(Rule entity)
            {
                base.Add(entity);
                EntitiesAdded?.Invoke(this, new RepositoryModifiedEventArgs<Rule>(new List<Rule> { entity }));
                return entity;
            }

            void IRepository<Rule>.AddRange(IEnumerable<Rule> entities) { foreach (Rule r in entities.ToList()) Add(r); }

            public new bool Remove(Rule entity)
            {
                bool removed = base.Remove(entity);
                if (removed) EntitiesRemoved?.Invoke(this, new RepositoryModifiedEventArgs<Rule>(new List<Rule> { entity }));
                return removed;
            }

            public void RemoveRange(IEnumerable<Rule> entities) { foreach (Rule r in entities.ToList()) Remove(r); }

            public bool Update(Rule entity)
            {
                int i = FindIndex(r => r.Id == entity.Id);
                if (i < 0) return false;
                Rule old = this[i];
                this[i] = entity;
                EntitiesModified?.Invoke(this, new RepositoryEntityModifiedArgs<Rule>(old, entity));
                return true;
            }

            public void Dispose() { }
        }
    }

    /// <summary>The pending changes of the cloud model links, kept in each project's changes repository.</summary>
    public class ChangesTracker : IChangesTracker
    {
        public Task<ChangesStatus> GetChangesStatusAsync(string strLBProjectId, int nReferenceId, IChangesFilter filterChanges = null, int targetVer = 0)
        {
            return Task.FromResult(LightboxClientManager.StatusFromRepo(strLBProjectId, nReferenceId, filterChanges));
        }

        public bool AcknowledgeObjectChanges(string lightboxProjectId, int nReferenceId, string strExternalId)
        {
            IChangesRepository repo = Engine.GetChangesRepository(lightboxProjectId);
            ChangeInfo change = repo?.Find(nReferenceId, strExternalId);
            return change != null && repo.Remove(change);
        }
    }

    public class RulesEngine : IRulesExecutor
    {
        /// <summary>Runs the change rules on every pending change of the document's links that has an association.</summary>
        public static void ExecuteRules(Document doc)
        {
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            IReferencesRepository refs = Engine.GetReferencesRepository(proj);
            int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);
            foreach (LightboxCore.Model.Reference r in refs?.Where(r => r.Id != localRef).ToList() ?? new List<LightboxCore.Model.Reference>())
            {
                var filter = new ChangesForAssociatedObjectsFilter(proj, r.Id);
                List<ChangeInfo> changes = Engine.GetChangesRepository(proj)?.Find(r.Id).Where(filter.Passes).ToList() ?? new List<ChangeInfo>();
                if (changes.Count > 0) new RulesEngine().ExecuteAllRules(proj, r.Id, changes);
            }
        }

        /// <summary>Runs the change rules on the changes of the link objects associated with one local element.</summary>
        public static void ExecuteRulesPerLocalElementPerExternalReferenceChanges(Document doc, ElementId localElementId, ChangesStatus changes)
        {
            if (doc == null || localElementId == null || changes == null) return;
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            var externalIds = new HashSet<string>();
            foreach (Association a in AssociationsRepoHelper.GetAssociationsByLocal(proj, localElementId.ToString()).Where(a => a.ReferenceId == changes.ReferenceId))
            {
                AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(proj, a, out _, out HashSet<string> ext);
                externalIds.UnionWith(ext);
            }
            var selected = changes.ModifiedElements.Values.Concat(changes.DeletedElements.Values).Where(c => externalIds.Contains(c.ExternalId)).ToList();
            if (selected.Count > 0) new RulesEngine().ExecuteAllRules(proj, changes.ReferenceId, selected);
        }

        /// <summary>Runs an association rule on a new element of the document.</summary>
        public static void ExecuteAssociationRule(Document doc, ElementId elementId, Guid ruleId)
        {
            Rule rule = Engine.RulesManager?.GetRuleById(ruleId) ?? throw new ArgumentException("No rule " + ruleId + ".");
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            ErrorCode result = new RulesEngine().Execute(rule, new object[] { proj, elementId, rule.ActionParameters });
            if (result != ErrorCode.Succeded) throw new InvalidOperationException("The rule " + rule.Name + " gave " + result + ".");
        }

        public ErrorCode ExecuteAllRules(string localProjId, ChangesStatus changes) =>
            ExecuteAllRules(localProjId, changes.ReferenceId, changes.ModifiedElements.Values.Concat(changes.DeletedElements.Values).ToList());

        /// <summary>Each change rule gets the changes of its trigger; Failed when one of them fails.</summary>
        public ErrorCode ExecuteAllRules(string localProjId, int nReferenceId, IEnumerable<ChangeInfo> changes)
        {
            ErrorCode result = ErrorCode.Succeded;
            if (Engine.RulesManager == null) return result;
            foreach (Guid id in Engine.RulesManager.GetRulesIds())
            {
                Rule rule = Engine.RulesManager.GetRuleById(id);
                RuleTriggerEnum trigger = RuleTrigger.GetEnum(rule.Trigger);
                List<ChangeInfo> own = changes.Where(c => c.ChangeType.ToString() == trigger.ToString()).ToList();
                if (own.Count == 0 || RuleType.GetEnum(rule.Type) != RuleTypeEnum.Addin) continue;
                if (Execute(rule, new object[] { localProjId, nReferenceId, own }) != ErrorCode.Succeded) result = ErrorCode.Failed;
            }
            return result;
        }

        public ErrorCode ExecuteRulesByTrigger(string localProjId, RuleTriggerEnum trigger, string localElementId)
        {
            ErrorCode result = ErrorCode.Succeded;
            foreach (Guid id in Engine.RulesManager?.GetRulesByTrigger(trigger) ?? new List<Guid>())
            {
                Rule rule = Engine.RulesManager.GetRuleById(id);
                long.TryParse(localElementId, out long v);
                if (Execute(rule, new object[] { localProjId, new ElementId(v), rule.ActionParameters }) != ErrorCode.Succeded) result = ErrorCode.Failed;
            }
            return result;
        }

        /// <summary>Calls the add-in rule's method (an instance of its class is made); Failed when it can't be found.</summary>
        public ErrorCode Execute(Rule rule, object[] parametersArray)
        {
            if (rule?.Context == null || RuleType.GetEnum(rule.Type) != RuleTypeEnum.Addin) return ErrorCode.Failed;
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == rule.Context.Assembly);
            Type type = assembly?.GetType(rule.Context.FullClassName);
            MethodInfo method = type?.GetMethod(rule.Action);
            if (method == null) return ErrorCode.Failed;
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            object result = method.Invoke(target, parametersArray);
            return result is ErrorCode code ? code : ErrorCode.Succeded;
        }
    }
}
