/*
 * Checks LightboxCore change merging, rule-set equality, the association repositories and the
 * change filter. Each repository test calls NewProject, which registers the data engine and
 * returns a fresh project id, so references, groups and associations are not shared between tests.
 * The ChangesStatus tests feed batches whose starting version must match the last version merged.
 * They then check how element adds, deletes and property edits combine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore;
using LightboxCore.Model;
using LightboxCoreImpl;
using Xunit;

public class CoreRulesTests
{
    private static string NewProject()
    {
        // Registration must happen before any Engine repository lookup in the test.
        DataEngine.Register();
        return "p" + Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// Builds an element modification with one Dim property change from oldV to newV.
    /// </summary>
    private static ChangeInfo Modified(string id, string prop, string oldV, string newV)
    {
        var ci = new ChangeInfo(1, id, ChangeTypeEnum.ElementModified);
        ci.AddPropertyChange("Dim", prop, oldV, newV);
        return ci;
    }

    [Fact]
    public void ChangesStatus_MergesBatchesThatChainFromTheLastKnownVersion()
    {
        // The status starts at version 5. Each batch gives its new version and then the version it
        // follows, so (7, 5) and then (9, 7) chain.
        var status = new ChangesStatus(1, 5);
        var first = new Changes(1, 7, 5);
        first.ElementChanges.Add(new ChangeInfo(1, "new", ChangeTypeEnum.ElementAdded));
        first.ElementChanges.Add(Modified("m", "Width", "1", "2"));
        status.Merge(first);

        var second = new Changes(1, 9, 7);
        second.ElementChanges.Add(new ChangeInfo(1, "new", ChangeTypeEnum.ElementDeleted));
        second.ElementChanges.Add(Modified("m", "Width", "2", "3"));
        status.Merge(second);

        Assert.Equal(9, status.LastKnownVersion);
        // The element added in the first batch and deleted in the second ends up in neither list.
        Assert.Empty(status.AddedElements);
        Assert.Empty(status.DeletedElements);   // added then deleted in the window: gone
        var width = status.ModifiedElements["m"].PropertiesChanges[ChangeInfo.GetPropertyChangesKey("Dim", "Width")];
        // The merged Width change keeps the first old value "1" and the latest new value "3".
        Assert.Equal("1", width.oldValue);
        Assert.Equal("3", width.newValue);

        // A batch starting from 10 does not follow 9, so Merge returns false and leaves the
        // version and the adds untouched.
        var gap = new Changes(1, 12, 10);
        gap.ElementChanges.Add(new ChangeInfo(1, "x", ChangeTypeEnum.ElementAdded));
        Assert.False(status.Merge(gap));
        Assert.Equal(9, status.LastKnownVersion);
        Assert.Empty(status.AddedElements);
    }

    [Fact]
    public void ChangeInfo_MergeKeepsAGeometryChangeOnlyWhereOneWasMade()
    {
        var props = Modified("m", "Width", "1", "2");
        Assert.True(props.Merge(Modified("m", "Width", "2", "3")));
        // Merging two property-only changes leaves GeomChange unset.
        Assert.False(props.GeomChange.HasValue);

        var before = new BoundingBox(new BoundingBox.Point(0, 0, 0), new BoundingBox.Point(1, 1, 1));
        var moved = new BoundingBox(new BoundingBox.Point(2, 0, 0), new BoundingBox.Point(3, 1, 1));
        var geom = Modified("g", "Width", "1", "2");
        geom.GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(before, moved);
        geom.Merge(Modified("g", "Width", "2", "3"));
        // Assert.Same checks that the first change's bounding boxes are kept as the same objects,
        // not copied.
        Assert.Same(before, geom.GeomChange.Value.Key);
        Assert.Same(moved, geom.GeomChange.Value.Value);
    }

    [Fact]
    public void ChangesStatus_MergeReportsAnAppliedBatch()
    {
        var status = new ChangesStatus(1, 5);
        var batch = new Changes(1, 7, 5);
        batch.ElementChanges.Add(new ChangeInfo(1, "new", ChangeTypeEnum.ElementAdded));
        Assert.True(status.Merge(batch));
        Assert.Equal(7, status.LastKnownVersion);
    }

    [Fact]
    public void RulesSet_EqualSetsBuiltApartFindEachOtherInAHashSet()
    {
        Guid a = Guid.NewGuid(), b = Guid.NewGuid();
        var sets = new HashSet<RulesSet> { new RulesSet { Id = 3, Rules = new List<Guid> { a, b } } };
        // A separately built set with the same Id and the same Guids in the same order must be
        // found. Equals and GetHashCode therefore have to compare the list contents, not the
        // references.
        Assert.Contains(new RulesSet { Id = 3, Rules = new List<Guid> { a, b } }, sets);
    }

    [Fact]
    public void AddAssociation_CreatesTheLocalReferenceFirst_AndGroupsCountForBothSides()
    {
        string proj = NewProject();
        var extRef = Engine.GetReferencesRepository(proj).Add(new Reference { ProjectId = "b.1", LineageId = "urn:l" });

        var groups = Engine.GetElementsGroupsRepository(proj);
        var extGroup = groups.Add(new ElementsGroup { ReferenceId = extRef.Id, ElementIds = new SortedSet<string> { "e1", "e2" } });

        // The external side of this association is the group holding e1 and e2.
        var added = AssociationsRepoHelper.AddAssociation(proj,
            new Association("L1", extRef.Id, extGroup.Id.ToString(), -1, 1) { IsExternalGroup = true });

        Assert.NotNull(added);
        int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);
        // Adding the association is expected to create the local project reference, which has an
        // empty ProjectId unlike the external one.
        Assert.True(localRef > -1);
        Assert.Equal("", ReferencesRepoHelper.FindReference(proj, localRef).ProjectId);

        // Membership in the external group counts: e2 is associated and e3 is not, and an id for a
        // reference that doesn't exist finds nothing.
        Assert.True(AssociationsRepoHelper.HasAnyAssociation(proj, "e2", extRef.Id));
        Assert.True(AssociationsRepoHelper.HasAnyAssociation(proj, "L1", localRef));
        Assert.False(AssociationsRepoHelper.HasAnyAssociation(proj, "e3", extRef.Id));
        Assert.False(AssociationsRepoHelper.HasAnyAssociation(proj, "e2", -1));

        AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(proj, added, out var localIds, out var extIds);
        Assert.Equal(new[] { "L1" }, localIds.ToArray());
        // The external ids come back in no fixed order, so they are sorted before comparing.
        Assert.Equal(new[] { "e1", "e2" }, extIds.OrderBy(s => s).ToArray());
        Assert.Equal(extGroup.Id, AssociationsRepoHelper.ElementsGroupForElementInAssociation(proj, added, "e1", extRef.Id));
    }

    [Fact]
    public void ElementIsLocalInAssociation_OnlyOnTheLocalReference()
    {
        string proj = NewProject();
        var extRef = Engine.GetReferencesRepository(proj).Add(new Reference { ProjectId = "b.1", LineageId = "urn:l" });
        var assoc = AssociationsRepoHelper.AddAssociation(proj, new Association("L1", extRef.Id, "E1", -1, 1));
        int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);

        // The same element id counts as local only when asked with the local reference id.
        Assert.True(AssociationsRepoHelper.ElementIsLocalInAssociation(proj, assoc, "L1", localRef));
        Assert.False(AssociationsRepoHelper.ElementIsLocalInAssociation(proj, assoc, "L1", extRef.Id));
        Assert.True(AssociationsRepoHelper.ElementIsExternalInAssociation(proj, assoc, "E1", extRef.Id));
        Assert.Single(AssociationsRepoHelper.GetAssociationsByLocal(proj, "L1"));
    }

    [Fact]
    public void GetRepository_RefusesABlankProjectId()
    {
        DataEngine.Register();
        // A project id of only whitespace throws ArgumentException.
        Assert.Throws<ArgumentException>(() => Engine.GetAssociationsRepository(" "));
        Assert.Null(ReferencesRepoHelper.FindReference(NewProject(), -1));
    }

    [Fact]
    public void ChangesFilter_PassesAddsAndChangesOfAssociatedExternalElementsOnly()
    {
        string proj = NewProject();
        var extRef = Engine.GetReferencesRepository(proj).Add(new Reference { ProjectId = "b.1", LineageId = "urn:l" });
        AssociationsRepoHelper.AddAssociation(proj, new Association("L1", extRef.Id, "E1", -1, 1));
        var filter = new ChangesForAssociatedObjectsFilter(proj, extRef.Id);

        // The filter passes changes to the associated E1 and additions of any element, but not the
        // deletion of the unassociated E9.
        Assert.True(filter.Passes(new ChangeInfo(extRef.Id, "E1", ChangeTypeEnum.ElementModified)));
        Assert.True(filter.Passes(new ChangeInfo(extRef.Id, "E9", ChangeTypeEnum.ElementAdded)));
        Assert.False(filter.Passes(new ChangeInfo(extRef.Id, "E9", ChangeTypeEnum.ElementDeleted)));
    }
}
