using System.Collections.Generic;

/// <summary>
/// The different measurement unit supported by Onboard
///  Based on the ABS scanner. But few additional unit supported for OBD Scanner. if unit undefined means set it as UnitTypeString
/// </summary>
namespace BradaVio.Interfaces.ActionSelectionSMK
{
    /// <summary>
    /// List of unit
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Not available for this application
        /// </summary>
        UnitTypeNotAvailable = -2,

        /// <summary>
        /// Unit not defined
        /// </summary>
        UnitTypeNone,

        /// <summary>
        /// Degrees Celsius
        /// </summary>
        UnitTypeDegreesCentigrade,

        /// <summary>
        /// Degrees fahrenheit
        /// </summary>
        UnitTypeDegreesFarenheit,

        /// <summary>
        /// Speed in kph
        /// </summary>
        UnitTypeSpeedKilometres,

        /// <summary>
        /// Speed in mph
        /// </summary>
        UnitTypeSpeedMiles,

        /// <summary>
        /// Pressure in kilopascals
        /// </summary>
        UnitTypePressureKiloPascals,

        /// <summary>
        /// Pressure in inches mercury
        /// </summary>
        UnitTypePressureInchesOfMercury,

        /// <summary>
        /// Pressure in PSI
        /// </summary>
        UnitTypePressurePoundsPerSquareInch,

        /// <summary>
        /// Unit missing use string
        /// </summary>
        UnitTypeString,

        /// <summary>
        /// Pressure measured in megapascals
        /// </summary>
        UnitTypePressureMegaPascals,

        /// <summary>
        /// Pressure measured in inches of water
        /// </summary>
        UnitTypePressureInchesOfWater,

        /// <summary>
        /// Pressure measured in bar
        /// </summary>
        UnitTypePressureBar,

        /// <summary>
        /// Pressure measured in mm of mercury
        /// </summary>
        UnitTypePressuremmMercury,

        /// <summary>
        /// Pressure measured in hecto pascales
        /// </summary>
        UnitTypePressureHectoPascal,

        /// <summary>
        /// Pressure measured in milli bar
        /// </summary>
        UnitTypePressureMilliBar,

        /// <summary>
        /// Electrical measured in volts
        /// </summary>
        UnitTypeElectricalVolts,

        /// <summary>
        /// Electrical measured in mV
        /// </summary>
        UnitTypeElectricalMilliVolts,

        /// <summary>
        /// Electrical measured in Amps
        /// </summary>
        UnitTypeElectricalAmps,

        /// <summary>
        /// Electrical measured in mA
        /// </summary>
        UnitTypeElectricalMilliAmps,

        /// <summary>
        /// Electrical measured in Watts
        /// </summary>
        UnitTypeElectricalWatts,

        /// <summary>
        /// Electrical measured in kW
        /// </summary>
        UnitTypeElectricalKiloWatts,

        /// <summary>
        /// Electrical measured in Ohms
        /// </summary>
        UnitTypeElectricalOhms,

        /// <summary>
        /// Percentage
        /// </summary>
        UnitTypePercentage,

        /// <summary>
        /// Angular measured in degrees
        /// </summary>
        UnitTypeAngularDegree,

        /// <summary>
        /// Weight measured in kg
        /// </summary>
        UnitTypeWeightKilograms,

        /// <summary>
        /// Weight measured in pounds
        /// </summary>
        UnitTypeWeightPounds,

        /// <summary>
        /// Distance measured in kilometers
        /// </summary>
        UnitTypeDistanceKilometers,

        /// <summary>
        /// Distance measured in miles
        /// </summary>
        UnitTypeDistanceMiles,

        /// <summary>
        /// Air flow measured in kg per hour
        /// </summary>
        UnitTypeAirFlowKilogramsPerHour,

        /// <summary>
        /// Air flow measured in pounds per hour
        /// </summary>
        UnitTypeAirFlowPoundsPerHour,

        /// <summary>
        /// Rotations measured in RPM
        /// </summary>
        UnitTypeRPM,

        /// <summary>
        /// Rotation measured in degrees per second
        /// </summary>
        UnitTypeDegreesPerSec,

        /// <summary>
        /// Weight measured in grams per second
        /// </summary>
        UnitTypeGramsPerSec,

        /// <summary>
        /// Volume measured in liters
        /// </summary>
        UnitTypeVolumeLiters,

        /// <summary>
        /// Volume measured in gallons
        /// </summary>
        UnitTypeVolumeGallons,

        /// <summary>
        /// Fuel measured in Litres per 100 kilometers
        /// </summary>
        UnitTypeFuelLPer100K,

        /// <summary>
        /// Fuel measured in miles per gallon
        /// </summary>
        UnitTypeFuelMPG,

        /// <summary>
        /// Torque measured in Newton meters
        /// </summary>
        UnitTypeTorqueNewtonMeters,

        /// <summary>
        /// Torque measured in pound foot
        /// </summary>
        UnitTypeTorquePoundFoot,

        /// <summary>
        /// Power measured in kilowatts
        /// </summary>
        UnitTypePowerKilowatts,

        /// <summary>
        /// Power measured in horsepower
        /// </summary>
        UnitTypePowerHorsepower,

        /// <summary>
        /// Frequency measured in Hz
        /// </summary>
        UnitTypeHz,

        /// <summary>
        /// Tire revolutions measured in revs per km
        /// </summary>
        UnitTypeTireRevolutionsRevsPerKm,

        /// <summary>
        /// Tire revolutions measured in revs per mile
        /// </summary>
        UnitTypeTireRevolutionsRevsPerMile,

        /// <summary>
        /// Time measured in milliseconds
        /// </summary>
        UnitTypeTimeMilliSecs,

        /// <summary>
        /// Electrical measured in kohms
        /// </summary>
        UnitTypeElectricalkOhms,

        /// <summary>
        /// Distance measured in millimeters
        /// </summary>
        UnitTypeDistanceMilliMeters,

        /// <summary>
        /// Volume measured in millimeters cubed
        /// </summary>
        UnitTypeVolumeMilliMetersCubed,

        /// <summary>
        /// Distance measured in  nano meters
        /// </summary>
        UnitTypeDistanceNanoMeters,

        /// <summary>
        /// Volume measured in millilitres
        /// </summary>
        UnitTypeVolumeMilliLiters,

        /// <summary>
        /// Speed measured in meters per second
        /// </summary>
        UnitTypeSpeedMetersPerSecond,

        /// <summary>
        /// Acceleration measured in meters per second squared 
        /// </summary>
        UnitTypeAccelerationMetersPerSecondSquared,

        /// <summary>
        /// Density measured in grams per liter
        /// </summary>
        UnitTypeDensityGramsPerLiter,

        /// <summary>
        /// G Force
        /// </summary>
        UnitTypeGForce,

        /// <summary>
        /// Volumetric flow rate in cubed millimetres per second
        /// </summary>
        UnitTypeVolumetricFlowRateMillimetersCubedPerSec,

        /// <summary>
        /// Power in N.M per Sec
        /// </summary>
        UnitTypePowerNMPerSec,

        /// <summary>
        /// Electrical measured in Milli Ohms
        /// </summary>
        UnitTypeElectricalMilliOhms,

        /// <summary>
        /// Concentration measured in Parts per million
        /// </summary>
        UnitTypeConcentrationPartsPerMillion,

        /// <summary>
        /// Concentration measured in Milligrams per meter cubed
        /// </summary>
        UnitTypeConcentrationMilligramsPerMeterCubed,

        /// <summary>
        /// Measured in g per km
        /// </summary>
        UnitTypeEmissionslGramsPerKM,

        /// <summary>
        /// Electrical measured in Micro Amps
        /// </summary>
        UnitTypeElectricalMicroAmps,

        /// <summary>
        /// Time measured in micro seconds
        /// </summary>
        UnitTypeTimeMicroSecs,

        /// <summary>
        /// Time measured in seconds
        /// </summary>
        UnitTypeTimeSecs,

        /// <summary>
        /// Speed measured in Mill meters per second
        /// </summary>
        UnitTypeSpeedMillMetersPerSecond,

        /// <summary>
        /// Measured in Lambda value
        /// </summary>
        UnitTypeLambda,

        /// <summary>
        /// No explicit number is given, so this value's position fixes its integer. Inserting or
        /// removing a member above shifts every later value.
        /// </summary>
        UnitTypeCounts,

        /// <summary>
        /// Numbering continues from the previous member.
        /// </summary>
        UnitTypeSteps,

        /// <summary>
        /// Pound per minute
        /// </summary>
        UnitTypePoundsPerMinute,

        /// <summary>
        /// Kilo Newtons - force
        /// </summary>
        UnitTypeKiloNewtons,

        /// <summary>
        /// Metre - Distance
        /// </summary>
        UnitTypeDistanceMeters,

        /// <summary>
        /// Feet - Distance
        /// </summary>
        UnitTypeDistanceFeet,

        /// <summary>
        /// Inches - Distance
        /// </summary>
        UnitTypeDistanceInches,

        /// <summary>
        /// Milligrams - Weight
        /// </summary>
        UnitTypeWeightMilligrams,

        /// <summary>
        /// milligrams per stroke - Weight
        /// </summary>
        UnitTypeMilligramsPerStroke,

        /// <summary>
        /// grams - Weight
        /// </summary>
        UnitTypeWeightGrams,

        /// <summary>
        /// Milliampere-hour - Energy
        /// </summary>
        UnitTypeMilliAmpereHour,

        /// <summary>
        /// Milliamps per Sec
        /// </summary>
        UnitTypeMilliAmpsPerSec,

        /// <summary>
        /// Per minute - Time
        /// </summary>
        UnitTypePerMin,

        /// <summary>
        /// Grams per millimetres cubed 
        /// </summary>
        UnitTypeGramsPerMillMetersCubed,

        /// <summary>
        /// Milligrams per hub  - Mass
        /// </summary>
        UnitTypeMilliGramsPerHub,

        /// <summary>
        /// Dec Newton - Force
        /// </summary>
        UnitTypeForceDeciNewtons,

        /// <summary>
        /// Litres per hour
        /// </summary>
        UnitTypeLitersPerHour,

        /// <summary>
        /// Liter per /1000 km - Fuel
        /// </summary>
        UnitTypeLitersPer1000Km,

        /// <summary>
        /// meter cubed per hour - Volume
        /// </summary>
        UnitTypeMeterCubedPerHour,

        /// <summary>
        /// Radian - Angle
        /// </summary>
        UnitTypeRadians,

        /// <summary>
        /// Micro Meter Cubed  - Volume
        /// </summary>
        UnitTypeMicroMeterCubed,

        /// <summary>
        /// Irradiance
        /// </summary>
        UnitTypeWattsPerMeterSquared,

        /// <summary>
        /// Pressure
        /// </summary>
        UnitTypePressurePascals,

        /// <summary>
        /// Litres per minute - Volume
        /// </summary>
        UnitTypeLitersPerMinute,

        /// <summary>
        /// grams per hour  - Mass
        /// </summary>
        UnitTypeGramsPerHour,

        /// <summary>
        /// milli volts per Sec
        /// </summary>
        UnitTypeMilliVoltsPerSec,

        /// <summary>
        /// Volts squared sec
        /// </summary>
        UnitTypeVoltsSquaredSec,

        /// <summary>
        /// Volts per milli sec
        /// </summary>
        UnitTypeVoltsPerMilliSec,

        /// <summary>
        /// Radians per second squared
        /// </summary>
        UnitTypeRadiansPerSecondSquared,

        /// <summary>
        /// Force
        /// </summary>
        UnitTypeNewtons,

        /// <summary>
        /// Km per liter
        /// </summary>
        UnitTypeKMPerLiter,

        /// <summary>
        ///  Time
        /// </summary>
        UnitTypeTimeHours,

        /// <summary>
        ///  Time
        /// </summary>
        UnitTypeTimeMins,

        /// <summary>
        /// From here on, members have no explicit values and get consecutive integers in
        /// declaration order. Add new units at the end of the list so stored or exchanged numbers
        /// keep their meaning.
        /// </summary>
        UnitTypePercentagePerRPM,

        UnitTypeRPMPerSec,

        UnitTypePressureChangePascalsPerSec,

        UnitTypeDBm,

        UnitTypeMHz,

        UnitTypeDBV,

        UnitTypeKHz,

        UnitTypeEnergyKJ,

        UnitTypeTimeDays,

        UnitTypeTimeMonths,

        UnitTypeTimeYears,

        UnitTypeAmpereHour,

        UnitTypeDB,

        UnitTypeElectricalKiloVolts,

        UnitTypePressureMilliPascals,

        UnitTypeDistanceCentiMeters,

        UnitTypeVolumeCentiMetersCubed,

        UnitTypePerSec,

        UnitTypeCentiNewtons,

        UnitTypeKelvin,

        UnitTypeDutyCycle,

        UnitTypeDBMicroV,

        UnitTypeMBPerSec,

        UnitTypeRPMPerKPH,

        UnitTypeMilliArcSeconds,

        UnitTypeRadiansPerSecond,

        UnitTypeCycles,
        
        UnitTypePixels,

        UnitTypeLitersPerSec,

        /// <summary>
        /// This is the last member. Counting runs from UnitTypeNotAvailable = -2, so UnitTypeNone
        /// is -1, UnitTypeDegreesCentigrade is 0 and UnitTypeDegreesFarenheit is 1.
        /// </summary>
        UnitTypeMB,

        /// <summary>
        /// Short names the scanner, data display and data viewer callers use; each stands for the
        /// UnitTypeXxx member of the same value.
        /// </summary>
        None = UnitTypeNone,
        DegreesCentigrade = UnitTypeDegreesCentigrade,
        DegreesFarenheit = UnitTypeDegreesFarenheit,
        SpeedKilometres = UnitTypeSpeedKilometres,
        SpeedMiles = UnitTypeSpeedMiles,
        PressureKiloPascals = UnitTypePressureKiloPascals,
        PressureInchesOfMercury = UnitTypePressureInchesOfMercury,
        PressurePoundsPerSquareInch = UnitTypePressurePoundsPerSquareInch,
        String = UnitTypeString,
        Celsius = UnitTypeDegreesCentigrade,
        Fahrenheit = UnitTypeDegreesFarenheit,
        Kph = UnitTypeSpeedKilometres,
        KPH = UnitTypeSpeedKilometres,
        Mph = UnitTypeSpeedMiles,
        Kpa = UnitTypePressureKiloPascals,
        InHg = UnitTypePressureInchesOfMercury,
        InchesOfMercury = UnitTypePressureInchesOfMercury,
        Psi = UnitTypePressurePoundsPerSquareInch
    };//enum

}//namespace
