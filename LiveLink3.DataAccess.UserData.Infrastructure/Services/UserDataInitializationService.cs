/*
 * Brings the user-data database schema up to date, and provides two static queries for the highest
 * ids in use. InitializeAsync migrates first and then checks whether verified parameters already
 * exist. The static helpers take a context as an argument, so they can be called without creating
 * a service instance. Both helpers return zero for empty tables.
 */
using System;
using System.Threading.Tasks;
using LiveLink3.DataAccess.Domain.Entities;
using LiveLink3.DataAccess.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Domain.Entities;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using Microsoft.EntityFrameworkCore;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Services;

public class UserDataInitializationService
{
    private readonly UserDataDbContext _userDataContext;
    private readonly LiveLinkDbContext _referenceContext;

    public UserDataInitializationService(
        UserDataDbContext userDataContext,
        LiveLinkDbContext referenceContext)
    {
        _userDataContext = userDataContext;
        _referenceContext = referenceContext;
    }

    public async Task InitializeAsync()
    {
        // Bring the user-data schema up to date.
        await _userDataContext.Database.MigrateAsync();

        // Skip if it has already been seeded.
        var alreadySeeded = await _userDataContext.VerifiedParameters
            .AsNoTracking()
            .Take(1)
            .ToListAsync();
        // Reading at most one untracked row is enough for the check: a single existing row means
        // the data counts as seeded.
        if (alreadySeeded.Count > 0) return;
    }

    public static async Task<long> GetMaxReferenceIdAsync(LiveLinkDbContext referenceContext)
    {
        // The nullable cast makes MaxAsync return null on an empty table instead of throwing, and
        // ?? 0 turns that null into zero. For example, if all five tables are empty, the method
        // returns 0.
        var maxParameter = await referenceContext.Parameters.MaxAsync(p => (int?)p.Id) ?? 0;
        var maxLookup    = await referenceContext.ParameterLookups.MaxAsync(p => (int?)p.Id) ?? 0;
        var maxCalc      = await referenceContext.CalcParameters.MaxAsync(p => (int?)p.Id) ?? 0;
        var maxName      = await referenceContext.ParameterNames.MaxAsync(p => (int?)p.Id) ?? 0;
        var maxParamDmr  = await referenceContext.DmrParameters.MaxAsync(p => (int?)p.Id) ?? 0;
        // The nested Math.Max calls pick the largest of the five values. For example, maxima of
        // 10, 40, 7, 3 and 25 give 40, returned as a long.
        return Math.Max(Math.Max(Math.Max(maxParameter, maxName), Math.Max(maxLookup, maxCalc)), maxParamDmr);
    }

    public static async Task<long> GetMaxSeededUnitDataIdAsync(UserDataDbContext userDataContext)
    {
        // This uses the same empty-table handling as the method above, here across the unit,
        // category and conversion tables.
        var maxUnit = await userDataContext.Units.MaxAsync(u => (int?)u.Id) ?? 0;
        var maxCategory = await userDataContext.UnitCategories.MaxAsync(c => (int?)c.Id) ?? 0;
        var maxConversion = await userDataContext.UnitConversions.MaxAsync(c => (int?)c.Id) ?? 0;
        return Math.Max(maxUnit, Math.Max(maxCategory, maxConversion));
    }
}
