using RalraZo.Equipments.EquipmentTypes;
using RalraZo.Populations;
using RalraZo.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalraZo.Equipments;

/// <summary>
/// Represents a military unit consisting of different equipment types. Each instance holds a specific model and manages the amount of equipment.
/// </summary>
public abstract class Equipment
{
    /// <summary>
    /// Amount of the different models of equipment.
    /// </summary>
    private ulong[] _amount;

    /// <summary>
    /// Represents the number of models.
    /// </summary>
    /// <remarks>
    /// This field holds the number of models within a specific context, type byte.
    /// </remarks>
    public byte Models { get; protected set; }

    /// <summary>
    /// Gets or sets the amount array. It must keep the length of the existing array, type ulong
    /// </summary>
    /// <value>The amount array containing ulong values.</value>
    /// <exception cref="System.IndexOutOfRangeException">Thrown when the length of the value set is different from the length of the field.</exception>
    public ulong[] Amount
    {
        get => _amount;
        set
        {
            // The length check keeps every per-model index valid for the life of the instance. An
            // array of any other length throws before anything is replaced.
            if (value.Length != _amount.Length)
            {
                throw new IndexOutOfRangeException(
                    $"New equipment length ({value.Length}) different than the existing ({_amount.Length})");
            }

            // The array is stored by reference, so later writes through the caller's array also
            // change this instance.
            _amount = value;
        }
    }

    #region Constructors
    /// <summary>
    /// Creates an instance of the Equipment class with the specified model value.
    /// </summary>
    /// <param name="numberOfModels">The number of models.</param>
    protected Equipment(byte numberOfModels)
        : base()
    {
        Models = numberOfModels;
        _amount = new ulong[numberOfModels];
    }

    /// <summary>
    /// Creates an instance of the Equipment class with the specified initial amounts.
    /// </summary>
    /// <param name="numberOfModels">The number of models.</param>
    /// <param name="initialValues">The initial amounts</param>
    protected Equipment(byte numberOfModels, IEnumerable<ulong> initialValues)
        : base()
    {
        // An array argument is used as it is. Any other sequence is copied once so its length can
        // be checked.
        var values = initialValues as ulong[] ?? initialValues.ToArray();
        // The count must equal the number of models. For example, a one-model type rejects two
        // values.
        if (values.Length != numberOfModels)
        {
            throw new IndexOutOfRangeException(
                $"Wrong length when creating equipment. Expected {numberOfModels}, got {values.Length}");
        }

        Models = numberOfModels;
        _amount = values;
    }
    #endregion
    #region Public functions

    /// <summary>
    /// Calculates the total sum of the values in the _amount array.
    /// </summary>
    /// <returns>The total sum of the values in the _amount array.</returns>
    public ulong GetTotal()
    {
        // Checked addition makes a total above ulong.MaxValue throw OverflowException instead of
        // wrapping round. Aggregate without a seed throws InvalidOperationException on an empty
        // array, which happens when the number of models is zero.
        return _amount.Aggregate((a, c) => checked(a + c));
    }
    #endregion
}
