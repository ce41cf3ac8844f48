using System;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
  // Abstract base class and implementing classes responsible for proper pressure, vacuum, and temperature
  // scale unit conversions. There are classes for 3 pressure ranges, one vacuum range and temperature.
  public abstract class UnitConversionTable
  {
    /// <summary>
    /// Set by each subclass constructor to its shared static table. Until it is set, every lookup
    /// throws, although converting between identical units still returns early without touching it.
    /// </summary>
    private string[,] conversionTable;

    public string[,] ConversionTable { set { conversionTable = value; } }

    private int FindScaleUnitsIndex(TraceScale.Units units)
    {
      // find index of units string in column "0"
      for(int index = conversionTable.GetLowerBound(0); index <= conversionTable.GetUpperBound(0); index ++)
      {
        // Column 0 of each row holds the enum name, so the match is exact and case-sensitive
        // against Units.ToString(). A unit with no row gives -1.
        if(units.ToString().Equals(conversionTable[index,conversionTable.GetLowerBound(0)]))
        {  
          // found a match  
          return index;
        }
      }

      // no match
      return -1;
    }

    private int FindScaleValueIndex(int unitsIndex, double scaleValue)
    {
      // find index of scale in units row
      for(int index = conversionTable.GetLowerBound(1) + 1; index <= conversionTable.GetUpperBound(1); index ++) 
      {
        // Column 0 is skipped because it holds the unit name, not a number. The scale must equal a
        // table entry exactly; 150 in a row of 100/200/500/700 gives -1.
        if(scaleValue == double.Parse(conversionTable[unitsIndex, index]))
        {  
          // found a match
          return index;
        }
      }

      // no match
      return -1;
    }

    /// <summary>
    /// Rows are parallel: the same column in every row is the same scale span. Looking up 200 kPa
    /// in ConversionTablePressure100 finds column 2, so psi gives 25. The original value comes back
    /// unchanged when the units match, when either unit has no row, or when the value is not in its
    /// row.
    /// </summary>
    protected double Convert(TraceScale.Units originalUnits, double originalScaleValue, TraceScale.Units userPreferredUnits)
    {
      // default is original value
      double newScaleValue = originalScaleValue;

      if(originalUnits == userPreferredUnits)
      {
        // no conversion
        newScaleValue = originalScaleValue;
      }
      else
      {
        // get units indexes of original and new
        int originalScaleUnitsIndex = FindScaleUnitsIndex(originalUnits);
        int userPreferredScaleUnitsIndex = FindScaleUnitsIndex(userPreferredUnits);

        if(originalScaleUnitsIndex < 0 || userPreferredScaleUnitsIndex < 0 || originalScaleUnitsIndex == userPreferredScaleUnitsIndex)
        {
          // units index not found or index are the same
          newScaleValue = originalScaleValue;
        }
        else 
        {
          // user preferred index is used to find the new value
          // original index is used to find original value in its row
          int originalScaleSpanIndex = this.FindScaleValueIndex(originalScaleUnitsIndex, originalScaleValue);
          // The value is returned as is, still in the original units, although the caller asked
          // for the preferred units.
          if(originalScaleSpanIndex < 0)
          {
            // index not found
            newScaleValue = originalScaleValue;
          }
          else
          {
            // return new scale
            newScaleValue = double.Parse(conversionTable[userPreferredScaleUnitsIndex, originalScaleSpanIndex]);
          }
        }
      }

      return newScaleValue;
    }

    /// <summary>
    /// Public entry point. It passes through to Convert unchanged.
    /// </summary>
    public double ConvertScaleUnits(TraceScale.Units originalUnits, double originalScaleValue, TraceScale.Units userPreferredUnits)
    {
      return Convert(originalUnits, originalScaleValue, userPreferredUnits);
    }
}

  // pressure table
  public class ConversionTablePressure100 : UnitConversionTable
  {
    /// <summary>
    /// Each column is one scale step in every unit, for example 500 kPa = 50 psi = 5 bar = 5 kgcm2.
    /// Rows need the same length so column indexes line up.
    /// </summary>
    private static string[,] m_table = new string[,]
    {
      { TraceScale.Units.kPa.ToString(), "100", "200", "500", "700" },
      { TraceScale.Units.psi.ToString(), "10", "25", "50", "100" },
      { TraceScale.Units.bar.ToString(), "1", "2", "5", "10" },
      { TraceScale.Units.kgcm2.ToString(), "1", "2", "5", "10" }
    };

    public ConversionTablePressure100() : base()
    {
      base.ConversionTable = m_table;
    }
  }

  public class ConversionTablePressure500 : UnitConversionTable
  {
    private static string[,] m_table = new string[,]
    {
      { TraceScale.Units.kPa.ToString(), "500", "1000", "2500", "3500" },
      { TraceScale.Units.psi.ToString(), "50", "100", "250", "500" },
      { TraceScale.Units.bar.ToString(), "5", "10", "25", "35" },
      { TraceScale.Units.kgcm2.ToString(), "5", "10", "25", "35" }
    };

    public ConversionTablePressure500() : base()
    {
      base.ConversionTable = m_table;
    }
  }

  public class ConversionTablePressure5000 : UnitConversionTable
  {
    private static string[,] m_table = new string[,]
    {
      { TraceScale.Units.kPa.ToString(), "5000", "10000", "25000", "35000" },
      { TraceScale.Units.psi.ToString(), "500", "1000", "2500", "5000" },
      { TraceScale.Units.bar.ToString(), "50", "100", "250", "350" },
      { TraceScale.Units.kgcm2.ToString(), "50", "100", "250", "350" }
    };

    public ConversionTablePressure5000() : base()
    {
      base.ConversionTable = m_table;
    }
  }

  // vacuum table
  public class ConversionTableVacuum100 : UnitConversionTable
  {
    /// <summary>
    /// Vacuum uses its own rows and counts, for example 10 inHg = 200 mmHg = 40 kPa. kPa here maps
    /// differently than in the pressure tables.
    /// </summary>
    private static string[,] m_table = new string[,]
    {
      { TraceScale.Units.inHg.ToString(), "5", "10", "20"},
      { TraceScale.Units.mmHg.ToString(), "100", "200", "500"},
      { TraceScale.Units.kPa.ToString(), "20", "40", "70"}
    };

    public ConversionTableVacuum100() : base()
    {
      base.ConversionTable = m_table;
    }
  }

  // temperature
  public class ConversionTableTemperature : UnitConversionTable
  {
    /// <summary>
    /// Only two units. 100 degF pairs with 50 degC, so degF to degC maps by column, not by formula.
    /// </summary>
    private static string[,] m_table = new string[,]
    {
      { TraceScale.Units.degF.ToString(), "100", "200", "500", "1000", "5000" },
      { TraceScale.Units.degC.ToString(), "50", "100", "200", "500", "1000" }
    };

    public ConversionTableTemperature() : base()
    {
      base.ConversionTable = m_table;
    }
  }
}
