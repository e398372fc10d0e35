/*
 * Builds the starting set of countries and returns them as a list. One static method creates each
 * Country from a number and a date, then overwrites its name, foreign policy, population,
 * territory, flag and other settings. It fills the population ratio tables, gives most entries a
 * fresh MilitaryEquipment and appends the country to a local list, which it returns at the end.
 * Most blocks keep the same order: replace the population first, reset each ratio table before
 * writing its entries, then derive employment shares from the population figure. Ranged values
 * come from Globals.Rnd, so every call returns new objects whose education, class, infrastructure
 * and some population figures differ. Settings a block does not write stay as the Country
 * constructor left them.
 */
using RalraZo;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Flags;
using RalraZo.Policies;
using Century.Library.Implementations;

namespace Century.Library.Historical
{
    /// <summary>
    /// Holds no fields or state of its own. All data is created inside the method on each call, so
    /// no two calls share Country instances.
    /// </summary>
    internal static class HistoricalCountries
    {
        /// <summary>
        /// Returns 58 countries in a fixed list order. The first constructor argument runs from 1
        /// to 58 and each value is used once, but it does not follow list order: 48 to 55 are
        /// handed out before 47, which goes to the entry added after 55. Callers therefore cannot
        /// treat a list position as that number. Every call draws again from Globals.Rnd, so any
        /// two calls differ in their ranged values.
        /// </summary>
        public static List<ICountry> Get1900Countries()
        {
            // The list starts empty. Each block below ends with exactly one countries.Add, so the
            // order of the blocks is the order of the returned list.
            List<ICountry> countries = new List<ICountry>();

            #region China
            // The first block, and the only one wrapped in a region. It sets the isolationist
            // policy right after construction. The other blocks set their policy after the name,
            // but these assignments touch separate properties, so their order does not matter.
            Country Qing_China = new(1, new DateTime(1636, 1, 1));
            Qing_China.Policies.ForeignPolicy = ForeignPolicy.Isolationist;

            Qing_China.Name = "Qing China";
            Qing_China.Territory.Area = 11500000;
            Qing_China.Flag = CountrySpecificFlagGenerator.GenerateQingDynastyFlag("#FECD21", "#0f366c", "#dd0400");
            // The figure is kept in a local so the Add below and the employment share divisors
            // further down use the same number without reading Population.Amount again.
            ulong QingChinaPopAmount = 400000000;
            Qing_China.Infamy = 0;
            Qing_China.WarLevel = 5;
            // Infrastructure is written as a count of quarter steps: 15 * 0.25 = 3.75. Later
            // blocks use the same form, either fixed or drawn at random and divided by 4.
            Qing_China.Territory.InfrastructureLevel = 15 * 0.25;

            // Remove is passed the current Amount before Add, so the population ends at the figure
            // above, not at that figure plus the constructor's amount. The pair must stay in this
            // order and come before any line that divides by Population.Amount.
            Qing_China.Population.Remove(Qing_China.Population.Amount);
            Qing_China.Population.Add(QingChinaPopAmount);

            
            // Reset(true) comes before the entries are written. Without it, indices this block
            // does not touch would keep earlier values, and the remainder computed for index 0
            // would no longer make the table sum to 1.
            Qing_China.Population.EducationRatio.Reset(true);
            // The (decimal) cast applies to the result of Next before the division. The division
            // is therefore decimal: with a draw of 5 it gives 5 / 10000 = 0.0005. Plain integer
            // division would truncate this to 0. Reading Next's second argument as exclusive, as
            // System.Random does, Next(1, 11) yields 1 to 10, so this share lies between 0.0001
            // and 0.001.
            Qing_China.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            Qing_China.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 51) / 10000; //Master
            Qing_China.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 11) / 1000; //Bachelor
            // Next(3, 6) yields 3, 4 or 5, so the high-school share is 0.03, 0.04 or 0.05.
            Qing_China.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(3, 6) / 100; //High School
            Qing_China.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(5, 11) / 100; //Secondary
            // Index 0 takes whatever the five drawn shares leave, so this line must run after
            // them. Example: 0.0005 + 0.002 + 0.005 + 0.04 + 0.08 = 0.1275 leaves 0.8725. At the
            // extremes, the drawn shares total 0.0812 to 0.166, so index 0 ends between 0.834 and
            // 0.9188 and never goes negative.
            Qing_China.Population.EducationRatio.Percentages[0] = 1 - Qing_China.Population.EducationRatio.Percentages[5] - Qing_China.Population.EducationRatio.Percentages[4] - Qing_China.Population.EducationRatio.Percentages[3] - Qing_China.Population.EducationRatio.Percentages[2] - Qing_China.Population.EducationRatio.Percentages[1];

            Qing_China.Population.SocialClassRatio.Reset(true);
            // The upper share is Next(1, 3) / 100, which is 0.01 or 0.02. The middle share is 0.05
            // to 0.10. The lower remainder on the next line therefore lies between 0.88 and 0.94.
            Qing_China.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(1, 3) / 100; //upper
            Qing_China.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(5, 11) / 100; //middle
            Qing_China.Population.SocialClassRatio.Percentages[0] = 1 - Qing_China.Population.SocialClassRatio.Percentages[2] - Qing_China.Population.SocialClassRatio.Percentages[1]; //lower

            Qing_China.Population.CulturesRatio.Reset(true);
            // A single culture entry carries the whole share. Index 6 is also used, alone, by two
            // later entries.
            Qing_China.Population.CulturesRatio.Percentages[6] = 1; //east_asian

            Qing_China.Population.ReligionsRatio.Reset(true);
            // The (decimal) cast is what keeps 8 / 10 at 0.8, where integer division would give 0.
            // The three religion entries 0.8 + 0.1 + 0.1 sum to exactly 1.
            Qing_China.Population.ReligionsRatio.Percentages[4] = (decimal)8 / 10; //Buddhist
            Qing_China.Population.ReligionsRatio.Percentages[1] = (decimal)1 / 10;
            Qing_China.Population.ReligionsRatio.Percentages[0] = (decimal)1 / 10;

            // The employment table is reset, then index 0 is set to 1 before any share is given to
            // another index. Each Move below names index 0 as its source.
            Qing_China.Population.EmploymentRatio.Reset(true);
            Qing_China.Population.EmploymentRatio.Percentages[0] = 1;
            // The share passed is a head count over the population figure: 650000 / 400000000 =
            // 0.001625. The ulong divisor converts to decimal, so the result keeps its fractional
            // digits.
            Qing_China.Population.EmploymentRatio.Move(0, 2, (decimal)650000 / QingChinaPopAmount);

            // Assigning a new MilitaryEquipment replaces the reference the constructor set. The
            // amounts written below go to this new object, and they must come after this line or
            // they would be written to the replaced one.
            Qing_China.ArmedForces = new MilitaryEquipment();
            Qing_China.ArmedForces.InfantryEquipment.Amount[0] = 800000;
            // This second employment share, 65000 / 400000000 = 0.0001625, sits between equipment
            // lines. It reads only the local population figure and the employment table.
            Qing_China.Population.EmploymentRatio.Move(0, 3, (decimal)65000 / QingChinaPopAmount);
            Qing_China.ArmedForces.LargeShips.Amount[0] = 2;
            Qing_China.ArmedForces.MediumShips.Amount[0] = 18;
            Qing_China.ArmedForces.SmallShips.Amount[0] = 71;
            // MilitarySchools is not replaced the way ArmedForces is, so indices 0 and 1 are
            // written into the array the constructor created.
            Qing_China.MilitarySchools.Amount[0] = 1;
            Qing_China.MilitarySchools.Amount[1] = 1;
            countries.Add(Qing_China);
            #endregion

            // Same layout as the first block, without the region. Its own comment gives a longer
            // form of the name.
            Country United_Kingdom = new(2, new DateTime(1858, 6, 28));
            United_Kingdom.Name = "British Empire"; //United Kingdom of Great Britain and Ireland
            United_Kingdom.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong UKPopAmount = 436259084;
            // The same Remove-then-Add pair as above. Here it runs before Territory and the other
            // settings, which do not depend on population.
            United_Kingdom.Population.Remove(United_Kingdom.Population.Amount);
            United_Kingdom.Population.Add(UKPopAmount);
            United_Kingdom.Territory.Area = 17702784;
            // Money is set only in some blocks. Entries that skip it keep the constructor's value.
            United_Kingdom.Money = 768;
            United_Kingdom.Infamy = 20;
            United_Kingdom.WarLevel = 5;
            // The (double) cast applies to the draw, so the division by 4 is floating point.
            // Next(0, 76) yields 0 to 75, which gives 0 to 18.75 in quarter steps, for example 42
            // / 4 = 10.5.
            United_Kingdom.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 76) / 4;
            United_Kingdom.Flag = CountrySpecificFlagGenerator.GenerateBritishCrossFlag("#CF142B", "#00247D", "#FFFFFF");

            United_Kingdom.Population.EducationRatio.Reset(true);
            United_Kingdom.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            // Compared with the first block, the ranges shift. Master is 0.001 to 0.01, bachelor
            // Next(1, 30) / 1000 is 0.001 to 0.029, high school 0.005 to 0.1, and secondary
            // Next(5, 51) / 100 is 0.05 to 0.5.
            United_Kingdom.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 11) / 1000; //Master
            United_Kingdom.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 30) / 1000; //Bachelor
            United_Kingdom.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 101) / 1000; //High School
            United_Kingdom.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(5, 51) / 100; //Secondary
            // With the ranges above, the five drawn shares total between 0.0571 and 0.64, so index
            // 0 lies between 0.36 and 0.9429. Example: 0.0005 + 0.005 + 0.015 + 0.05 + 0.25 =
            // 0.3205 leaves 0.6795.
            United_Kingdom.Population.EducationRatio.Percentages[0] = 1 - United_Kingdom.Population.EducationRatio.Percentages[5] - United_Kingdom.Population.EducationRatio.Percentages[4] - United_Kingdom.Population.EducationRatio.Percentages[3] - United_Kingdom.Population.EducationRatio.Percentages[2] - United_Kingdom.Population.EducationRatio.Percentages[1];

            United_Kingdom.Population.SocialClassRatio.Reset(true);
            // Upper is 0.01 to 0.10 and middle Next(5, 26) / 100 is 0.05 to 0.25, so the lower
            // remainder lies between 0.65 and 0.94.
            United_Kingdom.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(1, 11) / 100; //upper
            United_Kingdom.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(5, 26) / 100; //middle
            United_Kingdom.Population.SocialClassRatio.Percentages[0] = 1 - United_Kingdom.Population.SocialClassRatio.Percentages[2] - United_Kingdom.Population.SocialClassRatio.Percentages[1]; //lower

            United_Kingdom.Population.CulturesRatio.Reset(true);
            // Five culture entries of 0.2 each sum to exactly 1. The order in which the indices
            // are written does not matter.
            United_Kingdom.Population.CulturesRatio.Percentages[11] = (decimal)2 / 10;
            United_Kingdom.Population.CulturesRatio.Percentages[7] = (decimal)2 / 10;
            United_Kingdom.Population.CulturesRatio.Percentages[8] = (decimal)2 / 10;
            United_Kingdom.Population.CulturesRatio.Percentages[1] = (decimal)2 / 10;
            United_Kingdom.Population.CulturesRatio.Percentages[4] = (decimal)2 / 10;

            United_Kingdom.Population.ReligionsRatio.Reset(true);
            // Three entries of 0.3 plus one of 0.1 sum to 1.
            United_Kingdom.Population.ReligionsRatio.Percentages[0] = (decimal)3 / 10;
            United_Kingdom.Population.ReligionsRatio.Percentages[3] = (decimal)3 / 10;
            United_Kingdom.Population.ReligionsRatio.Percentages[1] = (decimal)3 / 10;
            United_Kingdom.Population.ReligionsRatio.Percentages[5] = (decimal)1 / 10;

            United_Kingdom.Population.EmploymentRatio.Reset(true);
            United_Kingdom.Population.EmploymentRatio.Percentages[0] = 1;
            // 600000 / 436259084 is about 0.001375. The figure passed is computed on the spot from
            // the local population value.
            United_Kingdom.Population.EmploymentRatio.Move(0, 2, (decimal)600000 / UKPopAmount);

            United_Kingdom.ArmedForces = new MilitaryEquipment();
            United_Kingdom.ArmedForces.InfantryEquipment.Amount[0] = 1000000;
            // 200000 / 436259084 is about 0.000458. As in the first block, this call sits after
            // the ArmedForces replacement but uses only the population figure.
            United_Kingdom.Population.EmploymentRatio.Move(0, 3, (decimal)200000 / UKPopAmount);
            United_Kingdom.ArmedForces.LargeShips.Amount[0] = 100;
            United_Kingdom.ArmedForces.MediumShips.Amount[0] = 150;
            United_Kingdom.ArmedForces.SmallShips.Amount[0] = 250;
            United_Kingdom.MilitarySchools.Amount[0] = 5;
            United_Kingdom.MilitarySchools.Amount[1] = 2;
            // Only indices 0, 4, 5 and 6 of Factories are written. The constructor's Factories
            // object is kept, and every other index holds whatever it already had.
            United_Kingdom.Factories.Amount[0] = 54;
            United_Kingdom.Factories.Amount[6] = 4;
            United_Kingdom.Factories.Amount[5] = 12;
            United_Kingdom.Factories.Amount[4] = 24;
            
            
            countries.Add(United_Kingdom);

            // This entry sets WarLevel to 0 further down, where most entries that set it use 5.
            Country Russia = new(3, new DateTime(1721, 1, 1));
            Russia.Name = "Russian Empire";
            Russia.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong RussiaPopAmount = 136305900;
            Russia.Population.Remove(Russia.Population.Amount);
            Russia.Population.Add(RussiaPopAmount);
            Russia.Territory.Area = 23700000;
            Russia.Money = 720;
            Russia.Infamy = 20;
            Russia.WarLevel = 0;
            // 45 quarter steps: 45 * 0.25 = 11.25.
            Russia.Territory.InfrastructureLevel = 45*0.25;
            // The collection expression builds the array of colour strings passed to the row
            // generator. The strings are passed in the order written.
            Russia.Flag = RowFlagGenerator.GenerateRowsFlag(["#FFFFFF", "#0039A6", "#D52B1E"]);

            Russia.Population.EducationRatio.Reset(true);
            Russia.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            Russia.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 51) / 10000; //Master
            // The bachelor share is fixed at 0.01 here, not drawn. The decimal cast keeps 1 / 100
            // from truncating to 0.
            Russia.Population.EducationRatio.Percentages[3] = (decimal)1/100; //Bachelor
            Russia.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //High School
            Russia.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(15, 21) / 100; //Secondary
            // The drawn and fixed shares total between 0.2102 and 0.316, so index 0 lies between
            // 0.684 and 0.7898. Example: 0.0005 + 0.002 + 0.01 + 0.08 + 0.18 = 0.2725 leaves
            // 0.7275.
            Russia.Population.EducationRatio.Percentages[0] = 1 - Russia.Population.EducationRatio.Percentages[5] - Russia.Population.EducationRatio.Percentages[4] - Russia.Population.EducationRatio.Percentages[3] - Russia.Population.EducationRatio.Percentages[2] - Russia.Population.EducationRatio.Percentages[1];

            Russia.Population.SocialClassRatio.Reset(true);
            // The upper share is fixed at 0.05 and middle is drawn from 0.05 to 0.10, so lower
            // lies between 0.85 and 0.90.
            Russia.Population.SocialClassRatio.Percentages[2] = (decimal)5/100; //upper
            Russia.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(5, 11) / 100; //middle
            Russia.Population.SocialClassRatio.Percentages[0] = 1 - Russia.Population.SocialClassRatio.Percentages[2] - Russia.Population.SocialClassRatio.Percentages[1]; //lower

            Russia.Population.CulturesRatio.Reset(true);
            // 0.4 + 0.3 + 0.3 sums to 1.
            Russia.Population.CulturesRatio.Percentages[14] = (decimal)4 / 10; //slavic
            Russia.Population.CulturesRatio.Percentages[10] = (decimal)3 / 10;
            Russia.Population.CulturesRatio.Percentages[5] = (decimal)3 / 10;

            Russia.Population.ReligionsRatio.Reset(true);
            Russia.Population.ReligionsRatio.Percentages[0] = (decimal)7 / 10;
            Russia.Population.ReligionsRatio.Percentages[1] = (decimal)3 / 10;

            Russia.Population.EmploymentRatio.Reset(true);
            Russia.Population.EmploymentRatio.Percentages[0] = 1;
            // 1400000 / 136305900 is about 0.01027, the largest share among the first blocks.
            Russia.Population.EmploymentRatio.Move(0, 2, (decimal)1400000 / RussiaPopAmount);

            Russia.ArmedForces = new MilitaryEquipment();
            Russia.ArmedForces.InfantryEquipment.Amount[0] = 2000000;
            // 140000 / 136305900 is about 0.001027, one tenth of the share above.
            Russia.Population.EmploymentRatio.Move(0, 3, (decimal)140000 / RussiaPopAmount);
            Russia.ArmedForces.LargeShips.Amount[0] = 10;
            Russia.ArmedForces.MediumShips.Amount[0] = 20;
            Russia.ArmedForces.SmallShips.Amount[0] = 40;
            // Factories index 0 is written here, before MilitarySchools. Indices 4 to 6 are
            // written after it. The writes go to separate arrays, so the interleaving has no
            // effect.
            Russia.Factories.Amount[0] = 82;
            Russia.MilitarySchools.Amount[0] = 10;
            Russia.MilitarySchools.Amount[1] = 1;
            Russia.Factories.Amount[6] = 3;
            Russia.Factories.Amount[5] = 5;
            Russia.Factories.Amount[4] = 7;
            countries.Add(Russia);


            // This block writes the social class table before the education table. Each remainder
            // line reads only its own table, so swapping the two sections changes nothing.
            Country United_State = new(4, new DateTime(1776, 7, 2));
            United_State.Name = "United States";
            United_State.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong USPopAmount = 76212200;
            United_State.Population.Remove(United_State.Population.Amount);
            United_State.Population.Add(USPopAmount);
            United_State.Territory.Area = 9147590;
            United_State.Money = 235;
            United_State.Infamy = 20;
            United_State.WarLevel = 5;
            // A fixed level of 20 is 80 quarter steps, above the 18.75 ceiling of the Next(0, 76)
            // / 4 draws used elsewhere.
            United_State.Territory.InfrastructureLevel = 20;
            United_State.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#B22234", "#FFFFFF", 13, "#3C3B6E", 53.85, 40);

            United_State.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.15 to 0.20, so lower lies between 0.70 and 0.80.
            United_State.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            United_State.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(15, 21) / 100; //middle
            United_State.Population.SocialClassRatio.Percentages[0] = 1 - United_State.Population.SocialClassRatio.Percentages[2] - United_State.Population.SocialClassRatio.Percentages[1]; //lower

            United_State.Population.EducationRatio.Reset(true);
            United_State.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            United_State.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(5, 11) / 1000; //Master
            // Next(2, 4) yields 2 or 3, so the bachelor share is 0.02 or 0.03. High school is 0.10
            // to 0.15 and secondary 0.40 to 0.50.
            United_State.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(2, 4) / 100; //Bachelor
            United_State.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(10, 16) / 100; //High School
            United_State.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(40, 51) / 100; //Secondary
            // The drawn shares total between 0.5251 and 0.691, so index 0 lies between 0.309 and
            // 0.4749. Example: 0.0005 + 0.008 + 0.02 + 0.12 + 0.45 = 0.5985 leaves 0.4015.
            United_State.Population.EducationRatio.Percentages[0] = 1 - United_State.Population.EducationRatio.Percentages[5] - United_State.Population.EducationRatio.Percentages[4] - United_State.Population.EducationRatio.Percentages[3] - United_State.Population.EducationRatio.Percentages[2] - United_State.Population.EducationRatio.Percentages[1];

            United_State.Population.CulturesRatio.Reset(true);
            // Three entries of 0.2 and four of 0.1 sum to 1.
            United_State.Population.CulturesRatio.Percentages[10] = (decimal)2 / 10;
            United_State.Population.CulturesRatio.Percentages[8] = (decimal)2 / 10;
            United_State.Population.CulturesRatio.Percentages[9] = (decimal)2 / 10;
            United_State.Population.CulturesRatio.Percentages[3] = (decimal)1 / 10;
            United_State.Population.CulturesRatio.Percentages[15] = (decimal)1 / 10;
            United_State.Population.CulturesRatio.Percentages[6] = (decimal)1 / 10;
            United_State.Population.CulturesRatio.Percentages[13] = (decimal)1 / 10;

            United_State.Population.ReligionsRatio.Reset(true);
            // 0.7 + 0.2 + 0.02 + 0.08 sums to exactly 1. The decimal casts keep 2 / 100 and 8 /
            // 100 from becoming 0.
            United_State.Population.ReligionsRatio.Percentages[0] = (decimal)7 / 10;
            United_State.Population.ReligionsRatio.Percentages[2] = (decimal)2 / 10;
            United_State.Population.ReligionsRatio.Percentages[6] = (decimal)2 / 100;
            United_State.Population.ReligionsRatio.Percentages[1] = (decimal)8 / 100;

            United_State.Population.EmploymentRatio.Reset(true);
            United_State.Population.EmploymentRatio.Percentages[0] = 1;
            // 101713 / 76212200 is about 0.001335, and the next line's 20000 / 76212200 is about
            // 0.000262. Both employment calls come before ArmedForces is replaced, which they do
            // not depend on.
            United_State.Population.EmploymentRatio.Move(0, 2, (decimal)101713 / USPopAmount);
            United_State.Population.EmploymentRatio.Move(0, 3, (decimal)20000 / USPopAmount);
            United_State.ArmedForces = new MilitaryEquipment();
            United_State.ArmedForces.InfantryEquipment.Amount[0] = 200000;
            United_State.ArmedForces.LargeShips.Amount[0] = 6;
            United_State.ArmedForces.MediumShips.Amount[0] = 14;
            United_State.ArmedForces.SmallShips.Amount[0] = 20;
            United_State.Factories.Amount[0] = 27;
            United_State.MilitarySchools.Amount[0] = 1;
            United_State.MilitarySchools.Amount[1] = 1;
            United_State.Factories.Amount[6] = 4;
            United_State.Factories.Amount[5] = 8;
            United_State.Factories.Amount[4] = 13;
            countries.Add(United_State);


            // This block sets neither Infamy nor WarLevel, so both keep the constructor's values.
            // The Area assignment below takes a fractional value.
            Country German_Empire = new(5, new DateTime(1871, 1, 1));
            German_Empire.Name = "German Empire";
            German_Empire.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong GermanyPopAmount = 67609178;
            German_Empire.Population.Remove(German_Empire.Population.Amount);
            German_Empire.Population.Add(GermanyPopAmount);
            German_Empire.Territory.Area = 540857.54;
            German_Empire.Money = 300;
            // The same Next(0, 76) / 4 draw as earlier, giving 0 to 18.75 in quarter steps.
            German_Empire.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 76) / 4;
            German_Empire.Flag = RowFlagGenerator.GenerateRowsFlag(["#000000", "#FFFFFF", "#DD0000"]);

            German_Empire.Population.EducationRatio.Reset(true);
            // The PhD share here is Next(5, 11) / 1000, that is 0.005 to 0.010, well above the
            // other blocks. Master is 0.01 or 0.02 and bachelor 0.03 or 0.04.
            German_Empire.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(5, 11) / 1000; //PhD
            German_Empire.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 3) / 100; //Master
            German_Empire.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(3, 5) / 100; //Bachelor
            German_Empire.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(10, 16) / 100; //High School
            German_Empire.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(50, 61) / 100; //Secondary
            // The drawn shares total between 0.645 and 0.82, so index 0 lies between 0.18 and
            // 0.355. Example: 0.008 + 0.01 + 0.03 + 0.12 + 0.55 = 0.718 leaves 0.282.
            German_Empire.Population.EducationRatio.Percentages[0] = 1 - German_Empire.Population.EducationRatio.Percentages[5] - German_Empire.Population.EducationRatio.Percentages[4] - German_Empire.Population.EducationRatio.Percentages[3] - German_Empire.Population.EducationRatio.Percentages[2] - German_Empire.Population.EducationRatio.Percentages[1];

            German_Empire.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.20 to 0.25, so lower lies between 0.65 and 0.75.
            German_Empire.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            German_Empire.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(20, 26) / 100; //middle
            German_Empire.Population.SocialClassRatio.Percentages[0] = 1 - German_Empire.Population.SocialClassRatio.Percentages[2] - German_Empire.Population.SocialClassRatio.Percentages[1]; //lower

            German_Empire.Population.CulturesRatio.Reset(true);
            German_Empire.Population.CulturesRatio.Percentages[8] = 1; //Germanics

            German_Empire.Population.ReligionsRatio.Reset(true);
            // 99 / 100 + 1 / 100 sums to 1. The cast on the first operand keeps 99 / 100 at 0.99.
            German_Empire.Population.ReligionsRatio.Percentages[0] = (decimal)99/100;
            German_Empire.Population.ReligionsRatio.Percentages[6] = (decimal)1 / 100;

            German_Empire.Population.EmploymentRatio.Reset(true);
            German_Empire.Population.EmploymentRatio.Percentages[0] = 1;
            // 1500000 / 67609178 is about 0.02219. The line after the ArmedForces assignment
            // passes a tenth of that, about 0.002219.
            German_Empire.Population.EmploymentRatio.Move(0, 2, (decimal)1500000 / GermanyPopAmount);

            German_Empire.ArmedForces = new MilitaryEquipment();
            German_Empire.ArmedForces.InfantryEquipment.Amount[0] = 2000000;
            German_Empire.Population.EmploymentRatio.Move(0, 3, (decimal)150000 / GermanyPopAmount);
            // 19 * 2 = 38 is written for both large and small ships.
            German_Empire.ArmedForces.LargeShips.Amount[0] = 19 * 2;
            German_Empire.ArmedForces.MediumShips.Amount[0] = 20;
            German_Empire.ArmedForces.SmallShips.Amount[0] = 19 * 2;
            German_Empire.Factories.Amount[0] = 82;
            German_Empire.MilitarySchools.Amount[0] = 8;
            German_Empire.MilitarySchools.Amount[1] = 1;
            German_Empire.Factories.Amount[6] = 3;
            German_Empire.Factories.Amount[5] = 6;
            German_Empire.Factories.Amount[4] = 11;
            countries.Add(German_Empire);

            // No education table is written in this block, so the education table keeps what the
            // constructor set.
            Country Austria_Hungary = new(6, new DateTime(1867, 3, 30));
            Austria_Hungary.Name = "Austria-Hungary";
            Austria_Hungary.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong AustriaPopAmount = 47295100;
            Austria_Hungary.Population.Remove(Austria_Hungary.Population.Amount);
            Austria_Hungary.Population.Add(AustriaPopAmount);
            Austria_Hungary.Territory.Area = 676615;
            Austria_Hungary.Money = 225;
            Austria_Hungary.Infamy = 20;
            Austria_Hungary.WarLevel = 5;
            // 60 quarter steps: 60 * 0.25 = 15.
            Austria_Hungary.Territory.InfrastructureLevel = 60 * 0.25;
            Austria_Hungary.Flag = CountrySpecificFlagGenerator.GenerateAusHunTypeFlag("#D81E05", "#FFFFFF", "#008D46");

            Austria_Hungary.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.15 to 0.20, so lower lies between 0.70 and 0.80.
            Austria_Hungary.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            Austria_Hungary.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(15, 21) / 100; //middle
            Austria_Hungary.Population.SocialClassRatio.Percentages[0] = 1 - Austria_Hungary.Population.SocialClassRatio.Percentages[2] - Austria_Hungary.Population.SocialClassRatio.Percentages[1]; //lower

            Austria_Hungary.Population.CulturesRatio.Reset(true);
            // Two culture entries of 0.5 each sum to 1.
            Austria_Hungary.Population.CulturesRatio.Percentages[10] = (decimal)5 / 10;
            Austria_Hungary.Population.CulturesRatio.Percentages[9] = (decimal)5 / 10;

            Austria_Hungary.Population.ReligionsRatio.Reset(true);
            // 0.95 + 0.04 + 0.01 sums to 1.
            Austria_Hungary.Population.ReligionsRatio.Percentages[0] = (decimal)95 / 100;
            Austria_Hungary.Population.ReligionsRatio.Percentages[6] = (decimal)4 / 100;
            Austria_Hungary.Population.ReligionsRatio.Percentages[1] = (decimal)1 / 100;

            Austria_Hungary.Population.EmploymentRatio.Reset(true);
            Austria_Hungary.Population.EmploymentRatio.Percentages[0] = 1;
            // 300000 / 47295100 is about 0.006343, and the next line passes 30000 / 47295100,
            // about 0.000634.
            Austria_Hungary.Population.EmploymentRatio.Move(0, 2, (decimal)300000 / AustriaPopAmount);
            Austria_Hungary.Population.EmploymentRatio.Move(0, 3, (decimal)30000 / AustriaPopAmount);
            Austria_Hungary.ArmedForces = new MilitaryEquipment();
            Austria_Hungary.ArmedForces.InfantryEquipment.Amount[0] = 400000;
            Austria_Hungary.ArmedForces.LargeShips.Amount[0] = 14;
            Austria_Hungary.ArmedForces.MediumShips.Amount[0] = 7;
            Austria_Hungary.ArmedForces.SmallShips.Amount[0] = 78;
            Austria_Hungary.Factories.Amount[0] = 41;
            Austria_Hungary.MilitarySchools.Amount[0] = 4;
            Austria_Hungary.MilitarySchools.Amount[1] = 1;
            Austria_Hungary.Factories.Amount[6] = 2;
            Austria_Hungary.Factories.Amount[5] = 2;
            Austria_Hungary.Factories.Amount[4] = 4;
            countries.Add(Austria_Hungary);

            // This block writes neither education nor social class tables, and no Factories or
            // MilitarySchools entries. Those keep the constructor's values.
            Country Dutch_Empire = new(7, new DateTime(1800, 1, 1));
            Dutch_Empire.Name = "Dutch Empire";
            Dutch_Empire.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong NetherlandsPopAmount = 47850100;
            Dutch_Empire.Population.Remove(Dutch_Empire.Population.Amount);
            Dutch_Empire.Population.Add(NetherlandsPopAmount);
            Dutch_Empire.Territory.Area = 1946112;
            Dutch_Empire.Money = 82;
            Dutch_Empire.Infamy = 10;
            Dutch_Empire.WarLevel = 5;
            // The (double) cast must stay on 45. Without it, 45 / 4 is integer division giving 11
            // rather than 11.25.
            Dutch_Empire.Territory.InfrastructureLevel = (double)45/4;
            Dutch_Empire.Flag = RowFlagGenerator.GenerateRowsFlag(["#AE1C28", "#FFFFFF", "#21468B"]);

            Dutch_Empire.Population.CulturesRatio.Reset(true);
            // 0.7 + 0.2 + 0.1 sums to 1.
            Dutch_Empire.Population.CulturesRatio.Percentages[7] = (decimal)7 / 10;
            Dutch_Empire.Population.CulturesRatio.Percentages[13] = (decimal)2 / 10;
            Dutch_Empire.Population.CulturesRatio.Percentages[8] = (decimal)1 / 10;

            Dutch_Empire.Population.ReligionsRatio.Reset(true);
            // 0.5 + 0.3 + 0.1 + 0.1 sums to 1.
            Dutch_Empire.Population.ReligionsRatio.Percentages[1] = (decimal)5 / 10;
            Dutch_Empire.Population.ReligionsRatio.Percentages[0] = (decimal)3 / 10;
            Dutch_Empire.Population.ReligionsRatio.Percentages[3] = (decimal)1 / 10;
            Dutch_Empire.Population.ReligionsRatio.Percentages[4] = (decimal)1 / 10;

            Dutch_Empire.Population.EmploymentRatio.Reset(true);
            Dutch_Empire.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 47850100 is about 0.001463, and the next line passes 7000 / 47850100, about
            // 0.000146.
            Dutch_Empire.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / NetherlandsPopAmount);
            Dutch_Empire.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / NetherlandsPopAmount);
            Dutch_Empire.ArmedForces = new MilitaryEquipment();
            Dutch_Empire.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Dutch_Empire.ArmedForces.LargeShips.Amount[0] = 10;
            Dutch_Empire.ArmedForces.MediumShips.Amount[0] = 20;
            Dutch_Empire.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Dutch_Empire);

            Country Japan_Empire = new(8, new DateTime(1868, 1, 17));
            Japan_Empire.Name = "Empire of Japan";
            Japan_Empire.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong JapanPopAmount = 46605000;
            Japan_Empire.Population.Remove(Japan_Empire.Population.Amount);
            Japan_Empire.Population.Add(JapanPopAmount);
            Japan_Empire.Territory.Area = 1984000;
            Japan_Empire.Money = 60;
            Japan_Empire.Infamy = 20;
            Japan_Empire.WarLevel = 5;
            // 60 * 0.25 = 15, the same fixed level as the Austria-Hungary block.
            Japan_Empire.Territory.InfrastructureLevel = 60 * 0.25;
            Japan_Empire.Flag = ShapeFlagGenerator.GenerateMiddleCircleFlag("#B0313F", "#FFFFFF");

            Japan_Empire.Population.EducationRatio.Reset(true);
            Japan_Empire.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            Japan_Empire.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 51) / 10000; //Master
            // The bachelor share Next(1, 3) / 100 is 0.01 or 0.02, and secondary Next(40, 51) /
            // 100 is 0.40 to 0.50.
            Japan_Empire.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 3) / 100; //Bachelor
            Japan_Empire.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //High School
            Japan_Empire.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(40, 51) / 100; //Secondary
            // The drawn shares total between 0.4602 and 0.626, so index 0 lies between 0.374 and
            // 0.5398. Example: 0.0005 + 0.002 + 0.01 + 0.07 + 0.45 = 0.5325 leaves 0.4675.
            Japan_Empire.Population.EducationRatio.Percentages[0] = 1 - Japan_Empire.Population.EducationRatio.Percentages[5] - Japan_Empire.Population.EducationRatio.Percentages[4] - Japan_Empire.Population.EducationRatio.Percentages[3] - Japan_Empire.Population.EducationRatio.Percentages[2] - Japan_Empire.Population.EducationRatio.Percentages[1];

            Japan_Empire.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.15 to 0.20, so lower lies between 0.70 and 0.80.
            Japan_Empire.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            Japan_Empire.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(15, 21) / 100; //middle
            Japan_Empire.Population.SocialClassRatio.Percentages[0] = 1 - Japan_Empire.Population.SocialClassRatio.Percentages[2] - Japan_Empire.Population.SocialClassRatio.Percentages[1]; //lower

            Japan_Empire.Population.CulturesRatio.Reset(true);
            Japan_Empire.Population.CulturesRatio.Percentages[6] = 1;

            Japan_Empire.Population.ReligionsRatio.Reset(true);
            // Two religion entries of 0.5 each. Index 8 is written only in this block.
            Japan_Empire.Population.ReligionsRatio.Percentages[8] = (decimal)5 / 10;
            Japan_Empire.Population.ReligionsRatio.Percentages[2] = (decimal)5 / 10;

            Japan_Empire.Population.EmploymentRatio.Reset(true);
            Japan_Empire.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 46605000 is about 0.001502.
            Japan_Empire.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / JapanPopAmount);
            Japan_Empire.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / JapanPopAmount);
            Japan_Empire.ArmedForces = new MilitaryEquipment();
            Japan_Empire.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Japan_Empire.ArmedForces.LargeShips.Amount[0] = 10;
            Japan_Empire.ArmedForces.MediumShips.Amount[0] = 20;
            Japan_Empire.ArmedForces.SmallShips.Amount[0] = 40;
            Japan_Empire.Factories.Amount[0] = 13;
            Japan_Empire.MilitarySchools.Amount[0] = 3;
            Japan_Empire.MilitarySchools.Amount[1] = 1;
            Japan_Empire.Factories.Amount[6] = 3;
            Japan_Empire.Factories.Amount[5] = 4;
            Japan_Empire.Factories.Amount[4] = 5;
            countries.Add(Japan_Empire);

            // The Area below is the same 11500000 used in the first block.
            Country France = new(9, new DateTime(1870, 9, 4));
            France.Name = "French Empire";
            France.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong FrancePopAmount = 78790700;
            France.Population.Remove(France.Population.Amount);
            France.Population.Add(FrancePopAmount);
            France.Territory.Area = 11500000;
            France.Money = 540;
            France.Infamy = 20;
            France.WarLevel = 5;
            // Next(0, 70) yields 0 to 69, so the level runs from 0 to 17.25 in quarter steps.
            France.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 70) / 4;
            France.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#002654", "#FFFFFF", "#CE1126"]);

            France.Population.EducationRatio.Reset(true);
            France.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            // Master is Next(5, 11) / 1000, that is 0.005 to 0.010. Bachelor is 0.01 or 0.02, high
            // school 0.05 to 0.10 and secondary 0.40 to 0.50.
            France.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(5, 11) / 1000; //Master
            France.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 3) / 100; //Bachelor
            France.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //High School
            France.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(40, 51) / 100; //Secondary
            // The drawn shares total between 0.4651 and 0.631, so index 0 lies between 0.369 and
            // 0.5349. Example: 0.0005 + 0.007 + 0.01 + 0.06 + 0.45 = 0.5275 leaves 0.4725.
            France.Population.EducationRatio.Percentages[0] = 1 - France.Population.EducationRatio.Percentages[5] - France.Population.EducationRatio.Percentages[4] - France.Population.EducationRatio.Percentages[3] - France.Population.EducationRatio.Percentages[2] - France.Population.EducationRatio.Percentages[1];

            France.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.20 to 0.25, so lower lies between 0.65 and 0.75.
            France.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            France.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(20, 26) / 100; //middle
            France.Population.SocialClassRatio.Percentages[0] = 1 - France.Population.SocialClassRatio.Percentages[2] - France.Population.SocialClassRatio.Percentages[1]; //lower

            France.Population.CulturesRatio.Reset(true);
            // 0.5 + 0.4 + 0.1 sums to 1.
            France.Population.CulturesRatio.Percentages[9] = (decimal)5 / 10;
            France.Population.CulturesRatio.Percentages[3] = (decimal)4 / 10;
            France.Population.CulturesRatio.Percentages[7] = (decimal)1 / 10;

            France.Population.ReligionsRatio.Reset(true);
            France.Population.ReligionsRatio.Percentages[2] = (decimal)5 / 10;
            France.Population.ReligionsRatio.Percentages[0] = (decimal)5 / 10;

            France.Population.EmploymentRatio.Reset(true);
            France.Population.EmploymentRatio.Percentages[0] = 1;
            // 1300000 / 78790700 is just under 0.0165, and the next line passes 100000 / 78790700,
            // about 0.001269.
            France.Population.EmploymentRatio.Move(0, 2, (decimal)1300000 / FrancePopAmount);
            France.Population.EmploymentRatio.Move(0, 3, (decimal)100000 / FrancePopAmount);
            France.ArmedForces = new MilitaryEquipment();
            France.ArmedForces.InfantryEquipment.Amount[0] = 2000000;
            France.ArmedForces.LargeShips.Amount[0] = 21;
            France.ArmedForces.MediumShips.Amount[0] = 35;
            France.ArmedForces.SmallShips.Amount[0] = 220;
            France.Factories.Amount[0] = 68;
            France.MilitarySchools.Amount[0] = 6;
            France.MilitarySchools.Amount[1] = 1;
            France.Factories.Amount[6] = 3;
            France.Factories.Amount[5] = 6;
            France.Factories.Amount[4] = 11;
            countries.Add(France);

            Country Italy = new(10, new DateTime(1861, 2, 18));
            Italy.Name = "Kingdom of Italy";
            Italy.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ItalyPopAmount = 32475000;
            Italy.Population.Remove(Italy.Population.Amount);
            Italy.Population.Add(ItalyPopAmount);
            Italy.Territory.Area = 250320;
            Italy.Money = 160;
            Italy.Infamy = 20;
            Italy.WarLevel = 5;
            // Next(0, 51) yields 0 to 50, so the level runs from 0 to 12.5.
            Italy.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 51) / 4;
            Italy.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#009246", "#FFFFFF", "#CE2B37"]);

            Italy.Population.EducationRatio.Reset(true);
            Italy.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            Italy.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 51) / 10000; //Master
            Italy.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 3) / 100; //Bachelor
            // The statement continues on the next line. The (decimal) cast still applies to the
            // Next result before the division by 100.
            Italy.Population.EducationRatio.Percentages[2] = (decimal)
                Globals.Rnd.Next(5, 11) / 100; //High School
            Italy.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(20, 31) / 100; //Secondary
            // The drawn shares total between 0.2602 and 0.426, so index 0 lies between 0.574 and
            // 0.7398. Example: 0.0005 + 0.002 + 0.01 + 0.08 + 0.25 = 0.3425 leaves 0.6575.
            Italy.Population.EducationRatio.Percentages[0] = 1 - Italy.Population.EducationRatio.Percentages[5] - Italy.Population.EducationRatio.Percentages[4] - Italy.Population.EducationRatio.Percentages[3] - Italy.Population.EducationRatio.Percentages[2] - Italy.Population.EducationRatio.Percentages[1];

            Italy.Population.SocialClassRatio.Reset(true);
            // Upper is fixed at 0.05 and middle is Next(10, 16) / 100, that is 0.10 to 0.15, so
            // lower lies between 0.80 and 0.85.
            Italy.Population.SocialClassRatio.Percentages[2] = (decimal)5 / 100; //upper
            Italy.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(10, 16) / 100; //middle
            Italy.Population.SocialClassRatio.Percentages[0] = 1 - Italy.Population.SocialClassRatio.Percentages[2] - Italy.Population.SocialClassRatio.Percentages[1]; //lower

            Italy.Population.CulturesRatio.Reset(true);
            // Culture index 9 alone carries the whole share. Many of the blocks below use the same
            // single entry.
            Italy.Population.CulturesRatio.Percentages[9] = 1;

            Italy.Population.ReligionsRatio.Reset(true);
            Italy.Population.ReligionsRatio.Percentages[0] = 1;

            Italy.Population.EmploymentRatio.Reset(true);
            Italy.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 32475000 is about 0.002156, and the next line passes one tenth of it.
            Italy.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / ItalyPopAmount);
            Italy.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / ItalyPopAmount);
            Italy.ArmedForces = new MilitaryEquipment();
            Italy.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Italy.ArmedForces.LargeShips.Amount[0] = 10;
            Italy.ArmedForces.MediumShips.Amount[0] = 20;
            Italy.ArmedForces.SmallShips.Amount[0] = 40;
            Italy.Factories.Amount[0] = 27;
            Italy.MilitarySchools.Amount[0] = 4;
            Italy.MilitarySchools.Amount[1] = 1;
            Italy.Factories.Amount[6] = 3;
            Italy.Factories.Amount[5] = 5;
            Italy.Factories.Amount[4] = 7;
            countries.Add(Italy);

            Country Ottoman_Empire = new(11, new DateTime(1299, 1, 1));
            Ottoman_Empire.Name = "Ottoman Empire";
            Ottoman_Empire.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong OttomanPopAmount = 31706300;
            Ottoman_Empire.Population.Remove(Ottoman_Empire.Population.Amount);
            Ottoman_Empire.Population.Add(OttomanPopAmount);
            Ottoman_Empire.Territory.Area = 5200000;
            Ottoman_Empire.Infamy = 10;
            // WarLevel 9 is the highest value written in this method. One later block uses it as
            // well.
            Ottoman_Empire.WarLevel = 9;
            // Here the cast sits on the divisor instead. An int divided by a double is still
            // floating point, so Next(0, 26) / 4.0 runs from 0 to 6.25.
            Ottoman_Empire.Territory.InfrastructureLevel = Globals.Rnd.Next(0, 26) / (double)4;
            Ottoman_Empire.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#E30A17");

            Ottoman_Empire.Population.EducationRatio.Reset(true);
            // Bachelor here is Next(1, 11) / 1000, that is 0.001 to 0.010. High school is 0.03 to
            // 0.05 and secondary 0.10 to 0.15.
            Ottoman_Empire.Population.EducationRatio.Percentages[5] = (decimal)Globals.Rnd.Next(1, 11) / 10000; //PhD
            Ottoman_Empire.Population.EducationRatio.Percentages[4] = (decimal)Globals.Rnd.Next(1, 51) / 10000; //Master
            Ottoman_Empire.Population.EducationRatio.Percentages[3] = (decimal)Globals.Rnd.Next(1, 11) / 1000; //Bachelor
            Ottoman_Empire.Population.EducationRatio.Percentages[2] = (decimal)Globals.Rnd.Next(3, 6) / 100; //High School
            Ottoman_Empire.Population.EducationRatio.Percentages[1] = (decimal)Globals.Rnd.Next(10, 16) / 100; //Secondary
            // The drawn shares total between 0.1312 and 0.216, so index 0 lies between 0.784 and
            // 0.8688. Example: 0.0005 + 0.002 + 0.005 + 0.04 + 0.12 = 0.1675 leaves 0.8325.
            Ottoman_Empire.Population.EducationRatio.Percentages[0] = 1 - Ottoman_Empire.Population.EducationRatio.Percentages[5] - Ottoman_Empire.Population.EducationRatio.Percentages[4] - Ottoman_Empire.Population.EducationRatio.Percentages[3] - Ottoman_Empire.Population.EducationRatio.Percentages[2] - Ottoman_Empire.Population.EducationRatio.Percentages[1];

            Ottoman_Empire.Population.SocialClassRatio.Reset(true);
            // Upper is 0.05 to 0.10 and middle 0.10 to 0.15, so lower lies between 0.75 and 0.85.
            Ottoman_Empire.Population.SocialClassRatio.Percentages[2] = (decimal)Globals.Rnd.Next(5, 11) / 100; //upper
            Ottoman_Empire.Population.SocialClassRatio.Percentages[1] = (decimal)Globals.Rnd.Next(10, 16) / 100; //middle
            Ottoman_Empire.Population.SocialClassRatio.Percentages[0] = 1 - Ottoman_Empire.Population.SocialClassRatio.Percentages[2] - Ottoman_Empire.Population.SocialClassRatio.Percentages[1]; //lower

            Ottoman_Empire.Population.CulturesRatio.Reset(true);
            Ottoman_Empire.Population.CulturesRatio.Percentages[4] = (decimal)5 / 10;
            Ottoman_Empire.Population.CulturesRatio.Percentages[9] = (decimal)5 / 10;

            Ottoman_Empire.Population.ReligionsRatio.Reset(true);
            // A single religion entry of 1, written as (decimal)1, which equals the plain literal
            // 1 used in other blocks.
            Ottoman_Empire.Population.ReligionsRatio.Percentages[1] = (decimal)1;

            Ottoman_Empire.Population.EmploymentRatio.Reset(true);
            Ottoman_Empire.Population.EmploymentRatio.Percentages[0] = 1;
            // 700000 / 31706300 is about 0.02208, and the next line passes 7000 / 31706300, about
            // 0.000221.
            Ottoman_Empire.Population.EmploymentRatio.Move(0, 2, (decimal)700000 / OttomanPopAmount);
            Ottoman_Empire.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / OttomanPopAmount);
            Ottoman_Empire.ArmedForces = new MilitaryEquipment();
            Ottoman_Empire.ArmedForces.InfantryEquipment.Amount[0] = 700000;
            Ottoman_Empire.ArmedForces.LargeShips.Amount[0] = 10;
            Ottoman_Empire.ArmedForces.MediumShips.Amount[0] = 20;
            Ottoman_Empire.ArmedForces.SmallShips.Amount[0] = 40;
            Ottoman_Empire.MilitarySchools.Amount[0] = 2;
            Ottoman_Empire.MilitarySchools.Amount[1] = 1;
            // Factories indices 4 to 6 are written here but index 0 is not, so index 0 keeps the
            // constructor's value.
            Ottoman_Empire.Factories.Amount[6] = 1;
            Ottoman_Empire.Factories.Amount[5] = 2;
            Ottoman_Empire.Factories.Amount[4] = 2;


            countries.Add(Ottoman_Empire);

            // No education or social class table is written in this block. WarLevel is set to 9
            // below.
            Country Spain = new(12, new DateTime(1874, 12, 29));
            Spain.Name = "Kingdom of Spain";
            Spain.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong SpainPopAmount = 18594000;
            Spain.Population.Remove(Spain.Population.Amount);
            Spain.Population.Add(SpainPopAmount);
            Spain.Territory.Area = 505990;
            Spain.Money = 70;
            Spain.Infamy = 20;
            Spain.WarLevel = 9;
            // Next(0, 36) yields 0 to 35, so the level runs from 0 to 8.75.
            Spain.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 36) / 4;
            Spain.Flag = RowFlagGenerator.GenerateThreeRowsFlagSmallerEndsAlternating("#DA121A", "#FCDD09");


            Spain.Population.CulturesRatio.Reset(true);
            Spain.Population.CulturesRatio.Percentages[9] = 1;

            Spain.Population.ReligionsRatio.Reset(true);
            Spain.Population.ReligionsRatio.Percentages[0] = 1;

            Spain.Population.EmploymentRatio.Reset(true);
            Spain.Population.EmploymentRatio.Percentages[0] = 1;
            // 700000 / 18594000 is about 0.03765, the largest share among the first dozen blocks.
            // The next line passes 30000 / 18594000, about 0.001613.
            Spain.Population.EmploymentRatio.Move(0, 2, (decimal)700000 / SpainPopAmount);
            Spain.Population.EmploymentRatio.Move(0, 3, (decimal)30000 / SpainPopAmount);
            Spain.ArmedForces = new MilitaryEquipment();
            Spain.ArmedForces.InfantryEquipment.Amount[0] = 700000;
            Spain.ArmedForces.LargeShips.Amount[0] = 10;
            Spain.ArmedForces.MediumShips.Amount[0] = 20;
            Spain.ArmedForces.SmallShips.Amount[0] = 40;
            Spain.MilitarySchools.Amount[0] = 2;
            Spain.MilitarySchools.Amount[1] = 1;
            Spain.Factories.Amount[6] = 2;
            Spain.Factories.Amount[5] = 3;
            Spain.Factories.Amount[4] = 5;
            countries.Add(Spain);

            // Neither Money, Infamy nor WarLevel is set here. Infrastructure is 25 * 0.25 = 6.25.
            Country Brazil = new(13, new DateTime(1889, 11, 15));
            Brazil.Name = "First Brazilian Republic";
            Brazil.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong BrazilPopAmount = 17984000;
            Brazil.Population.Remove(Brazil.Population.Amount);
            Brazil.Population.Add(BrazilPopAmount);
            Brazil.Territory.Area = 8515767;
            Brazil.Territory.InfrastructureLevel = 25 * 0.25;
            Brazil.Flag = CountrySpecificFlagGenerator.GenerateBrazilTypeFlag("#009B3A", "#002776", "#FEDF00");

            Brazil.Population.CulturesRatio.Reset(true);
            Brazil.Population.CulturesRatio.Percentages[15] = 1;

            Brazil.Population.ReligionsRatio.Reset(true);
            Brazil.Population.ReligionsRatio.Percentages[0] = 1;

            Brazil.Population.EmploymentRatio.Reset(true);
            Brazil.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 17984000 is about 0.003892.
            Brazil.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / BrazilPopAmount);
            Brazil.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / BrazilPopAmount);
            Brazil.ArmedForces = new MilitaryEquipment();
            Brazil.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Brazil.ArmedForces.LargeShips.Amount[0] = 10;
            Brazil.ArmedForces.MediumShips.Amount[0] = 20;
            Brazil.ArmedForces.SmallShips.Amount[0] = 40;
            Brazil.MilitarySchools.Amount[0] = 1;
            Brazil.MilitarySchools.Amount[1] = 1;
            countries.Add(Brazil);

            // This block sets no InfrastructureLevel, so it keeps the constructor's value.
            Country Korea = new(14, new DateTime(1897, 10, 1));
            Korea.Name = "Korean Empire";
            Korea.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong KoreaPopAmount = 17082000;
            Korea.Population.Remove(Korea.Population.Amount);
            Korea.Population.Add(KoreaPopAmount);
            Korea.Territory.Area = 220748;
            Korea.Flag = CountrySpecificFlagGenerator.GenerateSouthKoreanFlag("#d9241d", "#29176e", "#29176e", "#FFFFFF");


            Korea.Population.CulturesRatio.Reset(true);
            Korea.Population.CulturesRatio.Percentages[6] = 1;

            Korea.Population.ReligionsRatio.Reset(true);
            // 0.9 + 0.1 sums to 1.
            Korea.Population.ReligionsRatio.Percentages[4] = (decimal)9 / 10;
            Korea.Population.ReligionsRatio.Percentages[0] = (decimal)1 / 10;

            Korea.Population.EmploymentRatio.Reset(true);
            Korea.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 17082000 is about 0.004098.
            Korea.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / KoreaPopAmount);
            Korea.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / KoreaPopAmount);
            Korea.ArmedForces = new MilitaryEquipment();
            Korea.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Korea.ArmedForces.LargeShips.Amount[0] = 10;
            Korea.ArmedForces.MediumShips.Amount[0] = 20;
            Korea.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Korea);

            Country Mexico = new(15, new DateTime(1810, 9, 16));
            Mexico.Name = "Mexico";
            Mexico.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong MexicoPopAmount = 13607000;
            Mexico.Population.Remove(Mexico.Population.Amount);
            Mexico.Population.Add(MexicoPopAmount);
            Mexico.Territory.Area = 1972550;
            // 20 * 0.25 = 5.
            Mexico.Territory.InfrastructureLevel = 20 * 0.25;
            Mexico.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#006847", "#FFFFFF", "#CE1126"]);



            Mexico.Population.CulturesRatio.Reset(true);
            Mexico.Population.CulturesRatio.Percentages[15] = 1;

            Mexico.Population.ReligionsRatio.Reset(true);
            Mexico.Population.ReligionsRatio.Percentages[0] = 1;

            Mexico.Population.EmploymentRatio.Reset(true);
            Mexico.Population.EmploymentRatio.Percentages[0] = 1;
            // From here on the divisor is Population.Amount read after the Add, not the local
            // figure. These calls must stay after the Remove and Add pair. A population of 0 would
            // make the decimal division throw DivideByZeroException. 70000 / 13607000 is about
            // 0.005144.
            Mexico.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Mexico.Population.Amount);
            Mexico.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Mexico.Population.Amount);
            Mexico.ArmedForces = new MilitaryEquipment();
            Mexico.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Mexico.ArmedForces.LargeShips.Amount[0] = 10;
            Mexico.ArmedForces.MediumShips.Amount[0] = 20;
            Mexico.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Mexico);

            // This block sets no InfrastructureLevel and no Money.
            Country Portugal = new(16, new DateTime(1139, 7, 25));
            Portugal.Name = "Portuguese Empire";
            Portugal.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong PortugalPopAmount = 12434000;
            Portugal.Population.Remove(Portugal.Population.Amount);
            Portugal.Population.Add(PortugalPopAmount);
            Portugal.Territory.Area = 2131316;
            Portugal.Infamy = 10;
            Portugal.WarLevel = 5;
            Portugal.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#005197", "#FFFFFF"]);


            Portugal.Population.CulturesRatio.Reset(true);
            // 51 / 100 + 49 / 100 sums to exactly 1. The cast keeps each from truncating to 0.
            Portugal.Population.CulturesRatio.Percentages[9] = (decimal)51 / 100; //portuguese
            Portugal.Population.CulturesRatio.Percentages[2] = (decimal)49 / 100; //Bantu

            Portugal.Population.ReligionsRatio.Reset(true);
            Portugal.Population.ReligionsRatio.Percentages[0] = 1;

            Portugal.Population.EmploymentRatio.Reset(true);
            Portugal.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 12434000 is about 0.00563, and the next line passes a tenth of that.
            Portugal.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Portugal.Population.Amount);
            Portugal.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Portugal.Population.Amount);
            Portugal.ArmedForces = new MilitaryEquipment();
            Portugal.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Portugal.ArmedForces.LargeShips.Amount[0] = 10;
            Portugal.ArmedForces.MediumShips.Amount[0] = 20;
            Portugal.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Portugal);

            Country Ethiopia = new(17, new DateTime(1270, 1, 1));
            Ethiopia.Name = "Abyssinia";
            Ethiopia.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong EthiopiaPopAmount = 12180600;
            Ethiopia.Population.Remove(Ethiopia.Population.Amount);
            Ethiopia.Population.Add(EthiopiaPopAmount);
            Ethiopia.Territory.Area = 1221900;
            // 5 * 0.25 = 1.25, among the lowest fixed levels in this method.
            Ethiopia.Territory.InfrastructureLevel = 5 * 0.25;
            Ethiopia.Flag = RowFlagGenerator.GenerateRowsFlag(["#078930", "#FCDD09", "#DA121A"]);


            Ethiopia.Population.CulturesRatio.Reset(true);
            Ethiopia.Population.CulturesRatio.Percentages[1] = 1;

            Ethiopia.Population.ReligionsRatio.Reset(true);
            Ethiopia.Population.ReligionsRatio.Percentages[0] = 1;

            Ethiopia.Population.EmploymentRatio.Reset(true);
            Ethiopia.Population.EmploymentRatio.Percentages[0] = 1;
            // Only the share for index 2 is passed here, about 0.005747 from 70000 / 12180600. No
            // call names index 3, and only infantry is written on the new equipment, so the ship
            // amounts stay at the values the new MilitaryEquipment holds.
            Ethiopia.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Ethiopia.Population.Amount);

            Ethiopia.ArmedForces = new MilitaryEquipment();
            Ethiopia.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            countries.Add(Ethiopia);

            Country Iran = new(18, new DateTime(1789, 1, 1));
            Iran.Name = "Persia";
            Iran.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong PersiaPopAmount = 9860000;
            Iran.Population.Remove(Iran.Population.Amount);
            Iran.Population.Add(PersiaPopAmount);
            Iran.Territory.Area = 1648195;
            // 5 * 0.25 = 1.25.
            Iran.Territory.InfrastructureLevel = 5 * 0.25;
            Iran.Flag = RowFlagGenerator.GenerateRowsFlag(["#239F40", "#FFFFFF", "#DA0000"]);


            Iran.Population.CulturesRatio.Reset(true);
            // 0.5 + 0.5 sums to 1.
            Iran.Population.CulturesRatio.Percentages[5] = (decimal)5 / 10;
            Iran.Population.CulturesRatio.Percentages[4] = (decimal)5 / 10;

            Iran.Population.ReligionsRatio.Reset(true);
            Iran.Population.ReligionsRatio.Percentages[1] = (decimal)1;

            Iran.Population.EmploymentRatio.Reset(true);
            Iran.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 9860000 is about 0.0071.
            Iran.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Iran.Population.Amount);
            Iran.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Iran.Population.Amount);
            Iran.ArmedForces = new MilitaryEquipment();
            Iran.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Iran.ArmedForces.LargeShips.Amount[0] = 10;
            Iran.ArmedForces.MediumShips.Amount[0] = 20;
            Iran.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Iran);

            Country Norway_Sweden = new(19, new DateTime(1814, 1, 14));
            Norway_Sweden.Name = "United Kingdoms of Sweden and Norway";
            Norway_Sweden.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong NorwaySwedenPopAmount = 7354400;
            Norway_Sweden.Population.Remove(Norway_Sweden.Population.Amount);
            Norway_Sweden.Population.Add(NorwaySwedenPopAmount);
            Norway_Sweden.Territory.Area = 774184;
            Norway_Sweden.Infamy = 0;
            // 0 * 0.6 evaluates to 0, so WarLevel receives zero, as a double.
            Norway_Sweden.WarLevel = 0 * 0.6;
            // 40 * 0.25 = 10.
            Norway_Sweden.Territory.InfrastructureLevel = 40 * 0.25;
            Norway_Sweden.Flag = CountrySpecificFlagGenerator.GenerateUnionMarkFlag("#C50B1E", "#002868", "#FFFFFF", "#FACC07");


            Norway_Sweden.Population.CulturesRatio.Reset(true);
            Norway_Sweden.Population.CulturesRatio.Percentages[8] = 1;

            Norway_Sweden.Population.ReligionsRatio.Reset(true);
            Norway_Sweden.Population.ReligionsRatio.Percentages[0] = 1;

            Norway_Sweden.Population.EmploymentRatio.Reset(true);
            Norway_Sweden.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 7354400 is about 0.009518.
            Norway_Sweden.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Norway_Sweden.Population.Amount);
            Norway_Sweden.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Norway_Sweden.Population.Amount);
            Norway_Sweden.ArmedForces = new MilitaryEquipment();
            Norway_Sweden.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Norway_Sweden.ArmedForces.LargeShips.Amount[0] = 10;
            Norway_Sweden.ArmedForces.MediumShips.Amount[0] = 20;
            Norway_Sweden.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Norway_Sweden);

            Country Belgium = new(20, new DateTime(1830, 10, 4));
            Belgium.Name = "Belgium";
            Belgium.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong BelgiumPopAmount = 6693500;
            Belgium.Population.Remove(Belgium.Population.Amount);
            Belgium.Population.Add(BelgiumPopAmount);
            Belgium.Territory.Area = 30528;
            Belgium.Money = 67;
            Belgium.Infamy = 20;
            Belgium.WarLevel = 5;
            // Next(0, 66) yields 0 to 65, so the level runs from 0 to 16.25.
            Belgium.Territory.InfrastructureLevel = (double)Globals.Rnd.Next(0, 66) / 4;
            Belgium.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#000000", "#FAE042", "#ED2939"]);


            Belgium.Population.CulturesRatio.Reset(true);
            Belgium.Population.CulturesRatio.Percentages[8] = 1;

            Belgium.Population.ReligionsRatio.Reset(true);
            Belgium.Population.ReligionsRatio.Percentages[0] = 1;

            Belgium.Population.EmploymentRatio.Reset(true);
            Belgium.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 6693500 is about 0.010458.
            Belgium.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Belgium.Population.Amount);
            Belgium.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Belgium.Population.Amount);
            Belgium.ArmedForces = new MilitaryEquipment();
            Belgium.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Belgium.ArmedForces.LargeShips.Amount[0] = 10;
            Belgium.ArmedForces.MediumShips.Amount[0] = 20;
            Belgium.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Belgium);

            Country Siam = new(21, new DateTime(1238, 1, 1));
            Siam.Name = "Siam";
            Siam.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong SiamPopAmount = 6320000;
            Siam.Population.Remove(Siam.Population.Amount);
            Siam.Population.Add(SiamPopAmount);
            Siam.Territory.Area = 513120;
            Siam.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#A51931");


            Siam.Population.CulturesRatio.Reset(true);
            Siam.Population.CulturesRatio.Percentages[7] = 1;

            Siam.Population.ReligionsRatio.Reset(true);
            // 0.94 + 0.04 + 0.02 sums to 1.
            Siam.Population.ReligionsRatio.Percentages[4] = (decimal)94 / 100;
            Siam.Population.ReligionsRatio.Percentages[1] = (decimal)4 / 100;
            Siam.Population.ReligionsRatio.Percentages[0] = (decimal)2 / 100;

            Siam.Population.EmploymentRatio.Reset(true);
            Siam.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 6320000 is about 0.011076.
            Siam.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Siam.Population.Amount);
            Siam.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Siam.Population.Amount);
            Siam.ArmedForces = new MilitaryEquipment();
            Siam.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Siam.ArmedForces.LargeShips.Amount[0] = 10;
            Siam.ArmedForces.MediumShips.Amount[0] = 20;
            Siam.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Siam);

            Country Romania = new(22, new DateTime(1881, 3, 15));
            Romania.Name = "Kingdom of Romania";
            Romania.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong RomaniaPopAmount = 6000000;
            Romania.Population.Remove(Romania.Population.Amount);
            Romania.Population.Add(RomaniaPopAmount);
            Romania.Territory.Area = 138000;
            Romania.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#002B7F", "#FCD116", "#CE1126"]);


            Romania.Population.CulturesRatio.Reset(true);
            Romania.Population.CulturesRatio.Percentages[10] = 1;

            Romania.Population.ReligionsRatio.Reset(true);
            Romania.Population.ReligionsRatio.Percentages[0] = 1;

            Romania.Population.EmploymentRatio.Reset(true);
            Romania.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 6000000 is 0.0116 with the 6 repeating. Decimal rounds it at its last digit,
            // so the share carries that tiny rounding.
            Romania.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Romania.Population.Amount);
            Romania.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Romania.Population.Amount);
            Romania.ArmedForces = new MilitaryEquipment();
            Romania.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Romania.ArmedForces.LargeShips.Amount[0] = 10;
            Romania.ArmedForces.MediumShips.Amount[0] = 20;
            Romania.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Romania);

            Country Afghanistan = new(23, new DateTime(1709, 4, 1));
            Afghanistan.Name = "Afghanistan";
            Afghanistan.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong AfghanistanPopAmount = 4550000;
            Afghanistan.Population.Remove(Afghanistan.Population.Amount);
            Afghanistan.Population.Add(AfghanistanPopAmount);
            Afghanistan.Territory.Area = 652864;
            Afghanistan.Territory.InfrastructureLevel = 5 * 0.25;
            Afghanistan.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#000000");


            Afghanistan.Population.CulturesRatio.Reset(true);
            Afghanistan.Population.CulturesRatio.Percentages[5] = 1;

            Afghanistan.Population.ReligionsRatio.Reset(true);
            Afghanistan.Population.ReligionsRatio.Percentages[1] = 1;

            Afghanistan.Population.EmploymentRatio.Reset(true);
            Afghanistan.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 4550000 is about 0.015385. No call names index 3 in this block.
            Afghanistan.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Afghanistan.Population.Amount);
            Afghanistan.ArmedForces = new MilitaryEquipment();
            Afghanistan.ArmedForces.InfantryEquipment.Amount[0] = 100000;

            // Whatever share index 3 holds is added to index 0, then index 3 is set to 0. The
            // table's total is unchanged and index 3 ends at zero. The two lines must stay in this
            // order, or the share would be lost instead of moved.
            Afghanistan.Population.EmploymentRatio.Percentages[0] += Afghanistan.Population.EmploymentRatio.Percentages[3];
            Afghanistan.Population.EmploymentRatio.Percentages[3] = 0;

            // Ship amounts are written as 0 explicitly, so they do not depend on what a new
            // MilitaryEquipment starts with.
            Afghanistan.ArmedForces.SmallShips.Amount[0] = 0;
            Afghanistan.ArmedForces.MediumShips.Amount[0] = 0;
            Afghanistan.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Afghanistan);

            Country Greece = new(24, new DateTime(1832, 1, 1));
            Greece.Name = "Kingdom of Greece";
            Greece.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong GreecePopAmount = 4962000;
            Greece.Population.Remove(Greece.Population.Amount);
            Greece.Population.Add(GreecePopAmount);
            Greece.Territory.Area = 173779;
            Greece.Flag = CrossFlagGenerator.GenerateCenteredCrossFlag("#FFFFFF", "#0D5EAF");


            Greece.Population.CulturesRatio.Reset(true);
            Greece.Population.CulturesRatio.Percentages[9] = 1;

            Greece.Population.ReligionsRatio.Reset(true);
            Greece.Population.ReligionsRatio.Percentages[0] = 1;

            Greece.Population.EmploymentRatio.Reset(true);
            Greece.Population.EmploymentRatio.Percentages[0] = 1;
            // 70000 / 4962000 is about 0.014107.
            Greece.Population.EmploymentRatio.Move(0, 2, (decimal)70000 / (decimal)Greece.Population.Amount);
            Greece.Population.EmploymentRatio.Move(0, 3, (decimal)7000 / (decimal)Greece.Population.Amount);
            Greece.ArmedForces = new MilitaryEquipment();
            Greece.ArmedForces.InfantryEquipment.Amount[0] = 100000;
            Greece.ArmedForces.LargeShips.Amount[0] = 10;
            Greece.ArmedForces.MediumShips.Amount[0] = 20;
            Greece.ArmedForces.SmallShips.Amount[0] = 40;
            countries.Add(Greece);

            // From here the head counts drop to 40000 and 4000, and infantry to 50000, with ships
            // at 5, 10 and 20.
            Country Colombia = new(25, new DateTime(1810, 7, 20));
            Colombia.Name = "Colombia";
            Colombia.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ColombiaPopAmount = 4157000;
            Colombia.Population.Remove(Colombia.Population.Amount);
            Colombia.Population.Add(ColombiaPopAmount);
            Colombia.Territory.Area = 1141748;
            Colombia.Flag = RowFlagGenerator.GenerateThreeRowsFlagLargestFirst("#FCD116", "#003893", "#CE1126");


            Colombia.Population.CulturesRatio.Reset(true);
            Colombia.Population.CulturesRatio.Percentages[15] = 1;

            Colombia.Population.ReligionsRatio.Reset(true);
            Colombia.Population.ReligionsRatio.Percentages[0] = 1;

            Colombia.Population.EmploymentRatio.Reset(true);
            Colombia.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 4157000 is about 0.009622.
            Colombia.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Colombia.Population.Amount);
            Colombia.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Colombia.Population.Amount);
            Colombia.ArmedForces = new MilitaryEquipment();
            Colombia.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Colombia.ArmedForces.LargeShips.Amount[0] = 5;
            Colombia.ArmedForces.MediumShips.Amount[0] = 10;
            Colombia.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Colombia);


            Country Argentina = new(26, new DateTime(1810, 5, 25));
            Argentina.Name = "Argentina";
            Argentina.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ArgentinaPopAmount = 4542000;
            Argentina.Population.Remove(Argentina.Population.Amount);
            Argentina.Population.Add(ArgentinaPopAmount);
            Argentina.Territory.Area = 2780400;
            // 35 * 0.25 = 8.75.
            Argentina.Territory.InfrastructureLevel = 35 * 0.25;
            Argentina.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#74ACDF", "#FFFFFF");


            Argentina.Population.CulturesRatio.Reset(true);
            Argentina.Population.CulturesRatio.Percentages[15] = 1;

            Argentina.Population.ReligionsRatio.Reset(true);
            Argentina.Population.ReligionsRatio.Percentages[0] = 1;

            Argentina.Population.EmploymentRatio.Reset(true);
            Argentina.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 4542000 is about 0.008807.
            Argentina.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Argentina.Population.Amount);
            Argentina.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Argentina.Population.Amount);
            Argentina.ArmedForces = new MilitaryEquipment();
            Argentina.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Argentina.ArmedForces.LargeShips.Amount[0] = 5;
            Argentina.ArmedForces.MediumShips.Amount[0] = 10;
            Argentina.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Argentina);

            Country Arabia = new(27, new DateTime(1810, 5, 25));
            Arabia.Name = "Arabia";
            Arabia.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ArabiaPopAmount = 4218000;
            Arabia.Population.Remove(Arabia.Population.Amount);
            Arabia.Population.Add(ArabiaPopAmount);
            Arabia.Territory.Area = 3200000;
            Arabia.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#006C35");


            Arabia.Population.CulturesRatio.Reset(true);
            Arabia.Population.CulturesRatio.Percentages[4] = 1;

            Arabia.Population.ReligionsRatio.Reset(true);
            Arabia.Population.ReligionsRatio.Percentages[1] = 1;

            Arabia.Population.EmploymentRatio.Reset(true);
            Arabia.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 4218000 is about 0.009483.
            Arabia.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Arabia.Population.Amount);
            Arabia.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Arabia.Population.Amount);
            Arabia.ArmedForces = new MilitaryEquipment();
            Arabia.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Arabia.ArmedForces.LargeShips.Amount[0] = 5;
            Arabia.ArmedForces.MediumShips.Amount[0] = 10;
            Arabia.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Arabia);

            // DateTime accepts any year from 1 to 9999, so a year such as 788 here, or 301 further
            // down, is valid.
            Country Morocco = new(28, new DateTime(788, 1, 1));
            Morocco.Name = "Morocco";
            Morocco.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong MoroccoPopAmount = 3800000;
            Morocco.Population.Remove(Morocco.Population.Amount);
            Morocco.Population.Add(MoroccoPopAmount);
            Morocco.Territory.Area = 710850;
            Morocco.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#C1272D");


            Morocco.Population.CulturesRatio.Reset(true);
            Morocco.Population.CulturesRatio.Percentages[4] = 1;

            Morocco.Population.ReligionsRatio.Reset(true);
            Morocco.Population.ReligionsRatio.Percentages[1] = 1;

            Morocco.Population.EmploymentRatio.Reset(true);
            Morocco.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3800000 is about 0.010526.
            Morocco.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Morocco.Population.Amount);
            Morocco.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Morocco.Population.Amount);
            Morocco.ArmedForces = new MilitaryEquipment();
            Morocco.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Morocco.ArmedForces.LargeShips.Amount[0] = 5;
            Morocco.ArmedForces.MediumShips.Amount[0] = 10;
            Morocco.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Morocco);

            Country Bulgaria = new(29, new DateTime(1885, 9, 6));
            Bulgaria.Name = "Bulgaria";
            Bulgaria.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong BulgariaPopAmount = 3744300;
            Bulgaria.Population.Remove(Bulgaria.Population.Amount);
            Bulgaria.Population.Add(BulgariaPopAmount);
            Bulgaria.Territory.Area = 63752;
            Bulgaria.Flag = RowFlagGenerator.GenerateRowsFlag(["#FFFFFF", "#00966E", "#D62612"]);


            Bulgaria.Population.CulturesRatio.Reset(true);
            // 0.5 + 0.5 sums to 1.
            Bulgaria.Population.CulturesRatio.Percentages[10] = (decimal)5 / 10;
            Bulgaria.Population.CulturesRatio.Percentages[9] = (decimal)5 / 10;

            Bulgaria.Population.ReligionsRatio.Reset(true);
            Bulgaria.Population.ReligionsRatio.Percentages[0] = 1;

            Bulgaria.Population.EmploymentRatio.Reset(true);
            Bulgaria.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3744300 is about 0.010683.
            Bulgaria.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Bulgaria.Population.Amount);
            Bulgaria.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Bulgaria.Population.Amount);
            Bulgaria.ArmedForces = new MilitaryEquipment();
            Bulgaria.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Bulgaria.ArmedForces.LargeShips.Amount[0] = 5;
            Bulgaria.ArmedForces.MediumShips.Amount[0] = 10;
            Bulgaria.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Bulgaria);

            Country Nepal = new(30, new DateTime(1768, 9, 25));
            Nepal.Name = "Kingdom of Nepal";
            Nepal.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong NepalPopAmount = 3599000;
            Nepal.Population.Remove(Nepal.Population.Amount);
            Nepal.Population.Add(NepalPopAmount);
            Nepal.Territory.Area = 147181;
            Nepal.Flag = CountrySpecificFlagGenerator.GenerateNepalTypeFlag("#CE1126", "#003893");


            Nepal.Population.CulturesRatio.Reset(true);
            Nepal.Population.CulturesRatio.Percentages[11] = 1;

            Nepal.Population.ReligionsRatio.Reset(true);
            Nepal.Population.ReligionsRatio.Percentages[3] = 1;

            Nepal.Population.EmploymentRatio.Reset(true);
            Nepal.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3599000 is about 0.011114. No call names index 3 before the fold below.
            Nepal.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Nepal.Population.Amount);
            Nepal.ArmedForces = new MilitaryEquipment();
            Nepal.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            // As in the earlier block, index 3 is folded into index 0 and cleared, keeping the
            // total unchanged.
            Nepal.Population.EmploymentRatio.Percentages[0] += Nepal.Population.EmploymentRatio.Percentages[3];
            Nepal.Population.EmploymentRatio.Percentages[3] = 0;

            Nepal.ArmedForces.SmallShips.Amount[0] = 0;
            Nepal.ArmedForces.MediumShips.Amount[0] = 0;
            Nepal.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Nepal);

            Country Switzerland = new(31, new DateTime(1291, 8, 1));
            Switzerland.Name = "Switzerland";
            Switzerland.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong SwitzerlandPopAmount = 3315400;
            Switzerland.Population.Remove(Switzerland.Population.Amount);
            Switzerland.Population.Add(SwitzerlandPopAmount);
            Switzerland.Territory.Area = 41285;
            Switzerland.Infamy = 0;
            // 0 * 0.6 evaluates to 0.
            Switzerland.WarLevel = 0 * 0.6;
            // 55 * 0.25 = 13.75.
            Switzerland.Territory.InfrastructureLevel = 55 * 0.25;
            Switzerland.Flag = CountrySpecificFlagGenerator.GenerateSwissFlag("#FFFFFF", "#D52B1E");


            Switzerland.Population.CulturesRatio.Reset(true);
            Switzerland.Population.CulturesRatio.Percentages[9] = 1;

            Switzerland.Population.ReligionsRatio.Reset(true);
            Switzerland.Population.ReligionsRatio.Percentages[0] = 1;

            Switzerland.Population.EmploymentRatio.Reset(true);
            Switzerland.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3315400 is about 0.012065.
            Switzerland.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Switzerland.Population.Amount);
            Switzerland.ArmedForces = new MilitaryEquipment();
            Switzerland.ArmedForces.InfantryEquipment.Amount[0] = 50000;

            // The same fold as above: index 3 is added to index 0, then zeroed.
            Switzerland.Population.EmploymentRatio.Percentages[0] += Switzerland.Population.EmploymentRatio.Percentages[3];
            Switzerland.Population.EmploymentRatio.Percentages[3] = 0;

            Switzerland.ArmedForces.SmallShips.Amount[0] = 0;
            Switzerland.ArmedForces.MediumShips.Amount[0] = 0;
            Switzerland.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Switzerland);

            Country Chile = new(32, new DateTime(1810, 9, 18));
            Chile.Name = "Chile";
            Chile.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ChilePopAmount = 3110100;
            Chile.Population.Remove(Chile.Population.Amount);
            Chile.Population.Add(ChilePopAmount);
            // Area takes a fractional value here, as in several other blocks.
            Chile.Territory.Area = 756096.3;
            Chile.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#FFFFFF", "#D52B1E", 2, "#0039A6", 50, 33);


            Chile.Population.CulturesRatio.Reset(true);
            Chile.Population.CulturesRatio.Percentages[15] = 1;

            Chile.Population.ReligionsRatio.Reset(true);
            Chile.Population.ReligionsRatio.Percentages[0] = 1;

            Chile.Population.EmploymentRatio.Reset(true);
            Chile.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3110100 is about 0.012861.
            Chile.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Chile.Population.Amount);
            Chile.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Chile.Population.Amount);
            Chile.ArmedForces = new MilitaryEquipment();
            Chile.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Chile.ArmedForces.LargeShips.Amount[0] = 5;
            Chile.ArmedForces.MediumShips.Amount[0] = 10;
            Chile.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Chile);

            Country Peru = new(33, new DateTime(1821, 7, 28));
            Peru.Name = "Peru";
            Peru.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong PeruPopAmount = 3000000;
            Peru.Population.Remove(Peru.Population.Amount);
            Peru.Population.Add(PeruPopAmount);
            Peru.Territory.Area = 1285216;
            Peru.Flag = ColumnFlagGenerator.GenerateAlternatingColumnsFlag("#D91023", "#FFFFFF");


            Peru.Population.CulturesRatio.Reset(true);
            Peru.Population.CulturesRatio.Percentages[15] = 1;

            Peru.Population.ReligionsRatio.Reset(true);
            Peru.Population.ReligionsRatio.Percentages[0] = 1;

            Peru.Population.EmploymentRatio.Reset(true);
            Peru.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 3000000 is 0.01333 with the 3 repeating, rounded by decimal at its last
            // digit.
            Peru.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Peru.Population.Amount);
            Peru.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Peru.Population.Amount);
            Peru.ArmedForces = new MilitaryEquipment();
            Peru.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Peru.ArmedForces.LargeShips.Amount[0] = 5;
            Peru.ArmedForces.MediumShips.Amount[0] = 10;
            Peru.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Peru);

            Country Serbia = new(34, new DateTime(1882, 3, 6));
            Serbia.Name = "Kingdom of Serbia";
            Serbia.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong SerbiaPopAmount = 2579800;
            Serbia.Population.Remove(Serbia.Population.Amount);
            Serbia.Population.Add(SerbiaPopAmount);
            Serbia.Territory.Area = 88361;
            Serbia.Flag = RowFlagGenerator.GenerateRowsFlag(["#C6363C", "#0C4076", "#FFFFFF"]);


            Serbia.Population.CulturesRatio.Reset(true);
            Serbia.Population.CulturesRatio.Percentages[9] = 1;

            Serbia.Population.ReligionsRatio.Reset(true);
            Serbia.Population.ReligionsRatio.Percentages[0] = 1;

            Serbia.Population.EmploymentRatio.Reset(true);
            Serbia.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 2579800 is about 0.015505.
            Serbia.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Serbia.Population.Amount);

            Serbia.ArmedForces = new MilitaryEquipment();
            Serbia.ArmedForces.InfantryEquipment.Amount[0] = 50000;

            // Index 3 is folded into index 0 and zeroed, as in the earlier blocks without a second
            // share.
            Serbia.Population.EmploymentRatio.Percentages[0] += Serbia.Population.EmploymentRatio.Percentages[3];
            Serbia.Population.EmploymentRatio.Percentages[3] = 0;

            Serbia.ArmedForces.SmallShips.Amount[0] = 0;
            Serbia.ArmedForces.MediumShips.Amount[0] = 0;
            Serbia.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Serbia);

            Country Venezuela = new(35, new DateTime(1830, 1, 13));
            Venezuela.Name = "Venezuela";
            Venezuela.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong VenezuelaPopAmount = 2445000;
            Venezuela.Population.Remove(Venezuela.Population.Amount);
            Venezuela.Population.Add(VenezuelaPopAmount);
            Venezuela.Territory.Area = 916445;
            Venezuela.Flag = RowFlagGenerator.GenerateRowsFlag(["#F7D117", "#0033AB", "#CF142B"]);


            Venezuela.Population.CulturesRatio.Reset(true);
            Venezuela.Population.CulturesRatio.Percentages[15] = 1;

            Venezuela.Population.ReligionsRatio.Reset(true);
            Venezuela.Population.ReligionsRatio.Percentages[0] = 1;

            Venezuela.Population.EmploymentRatio.Reset(true);
            Venezuela.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 2445000 is about 0.01636.
            Venezuela.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Venezuela.Population.Amount);
            Venezuela.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Venezuela.Population.Amount);
            Venezuela.ArmedForces = new MilitaryEquipment();
            Venezuela.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Venezuela.ArmedForces.LargeShips.Amount[0] = 5;
            Venezuela.ArmedForces.MediumShips.Amount[0] = 10;
            Venezuela.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Venezuela);

            Country Denmark = new(36, new DateTime(900, 1, 1));
            Denmark.Name = "Denmark";
            Denmark.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong DenmarkPopAmount = 2430000;
            Denmark.Population.Remove(Denmark.Population.Amount);
            Denmark.Population.Add(DenmarkPopAmount);
            Denmark.Territory.Area = 2210410.4;
            Denmark.Infamy = 0;
            // The isolationist policy is paired here with WarLevel 5 and Infamy 0.
            Denmark.WarLevel = 5;
            Denmark.Flag = CrossFlagGenerator.GenerateScandinavianCrossFlag("#FFFFFF", "#C60C30");


            Denmark.Population.CulturesRatio.Reset(true);
            Denmark.Population.CulturesRatio.Percentages[8] = 1;

            Denmark.Population.ReligionsRatio.Reset(true);
            Denmark.Population.ReligionsRatio.Percentages[0] = 1;

            Denmark.Population.EmploymentRatio.Reset(true);
            Denmark.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 2430000 is about 0.016461.
            Denmark.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Denmark.Population.Amount);
            Denmark.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Denmark.Population.Amount);
            Denmark.ArmedForces = new MilitaryEquipment();
            Denmark.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Denmark.ArmedForces.LargeShips.Amount[0] = 5;
            Denmark.ArmedForces.MediumShips.Amount[0] = 10;
            Denmark.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Denmark);

            Country Bolivia = new(37, new DateTime(1825, 8, 6));
            Bolivia.Name = "Bolivia";
            Bolivia.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong BoliviaPopAmount = 1766000;
            Bolivia.Population.Remove(Bolivia.Population.Amount);
            Bolivia.Population.Add(BoliviaPopAmount);
            Bolivia.Territory.Area = 1098581;
            Bolivia.Flag = RowFlagGenerator.GenerateRowsFlag(["#D52B1E", "#FFE000", "#007934"]);


            Bolivia.Population.CulturesRatio.Reset(true);
            Bolivia.Population.CulturesRatio.Percentages[15] = 1;

            Bolivia.Population.ReligionsRatio.Reset(true);
            Bolivia.Population.ReligionsRatio.Percentages[0] = 1;

            Bolivia.Population.EmploymentRatio.Reset(true);
            Bolivia.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 1766000 is about 0.02265, and the next line passes 4000 / 1766000, about
            // 0.002265.
            Bolivia.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Bolivia.Population.Amount);
            Bolivia.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Bolivia.Population.Amount);
            Bolivia.ArmedForces = new MilitaryEquipment();
            Bolivia.ArmedForces.InfantryEquipment.Amount[0] = 50000;

            // Unlike the other fold blocks, this one passes a share to index 3 on the line above
            // first. The fold then moves whatever index 3 holds back to index 0, so index 3 ends
            // at 0.
            Bolivia.Population.EmploymentRatio.Percentages[0] += Bolivia.Population.EmploymentRatio.Percentages[3];
            Bolivia.Population.EmploymentRatio.Percentages[3] = 0;

            Bolivia.ArmedForces.SmallShips.Amount[0] = 0;
            Bolivia.ArmedForces.MediumShips.Amount[0] = 0;
            Bolivia.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Bolivia);

            Country Ecuador = new(38, new DateTime(1809, 8, 10));
            Ecuador.Name = "Ecuador";
            Ecuador.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong EcuadorPopAmount = 1271900;
            Ecuador.Population.Remove(Ecuador.Population.Amount);
            Ecuador.Population.Add(EcuadorPopAmount);
            Ecuador.Territory.Area = 283561;
            Ecuador.Flag = RowFlagGenerator.GenerateThreeRowsFlagLargestFirst("#FFDD00", "#034EA2", "#ED1C24");


            Ecuador.Population.CulturesRatio.Reset(true);
            Ecuador.Population.CulturesRatio.Percentages[15] = 1;

            Ecuador.Population.ReligionsRatio.Reset(true);
            Ecuador.Population.ReligionsRatio.Percentages[0] = 1;

            Ecuador.Population.EmploymentRatio.Reset(true);
            Ecuador.Population.EmploymentRatio.Percentages[0] = 1;
            // 40000 / 1271900 is about 0.031449, the largest share among the later blocks of this
            // size.
            Ecuador.Population.EmploymentRatio.Move(0, 2, (decimal)40000 / (decimal)Ecuador.Population.Amount);
            Ecuador.Population.EmploymentRatio.Move(0, 3, (decimal)4000 / (decimal)Ecuador.Population.Amount);
            Ecuador.ArmedForces = new MilitaryEquipment();
            Ecuador.ArmedForces.InfantryEquipment.Amount[0] = 50000;
            Ecuador.ArmedForces.LargeShips.Amount[0] = 5;
            Ecuador.ArmedForces.MediumShips.Amount[0] = 10;
            Ecuador.ArmedForces.SmallShips.Amount[0] = 20;
            countries.Add(Ecuador);

            // From here the head counts fall again, to 4000 and 400, with 5000 infantry.
            Country Uruguay = new(39,new DateTime(1825, 8, 25));
            Uruguay.Name = "Uruguay";
            Uruguay.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong UruguayPopAmount = 943000;
            Uruguay.Population.Remove(Uruguay.Population.Amount);
            Uruguay.Population.Add(UruguayPopAmount);
            Uruguay.Territory.Area = 176215;
            Uruguay.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#FFFFFF", "#0038A8", 9, "#FFFFFF",
                55, 22.5);


            Uruguay.Population.CulturesRatio.Reset(true);
            Uruguay.Population.CulturesRatio.Percentages[15] = 1;

            Uruguay.Population.ReligionsRatio.Reset(true);
            Uruguay.Population.ReligionsRatio.Percentages[0] = 1;

            Uruguay.Population.EmploymentRatio.Reset(true);
            Uruguay.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 943000 is about 0.004242, and the next line passes 400 / 943000, about
            // 0.000424.
            Uruguay.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Uruguay.Population.Amount);
            Uruguay.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)Uruguay.Population.Amount);
            Uruguay.ArmedForces = new MilitaryEquipment();
            Uruguay.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            // LargeShips is written as 0 explicitly while medium and small ships get 5 and 10.
            Uruguay.ArmedForces.LargeShips.Amount[0] = 0;
            Uruguay.ArmedForces.MediumShips.Amount[0] = 5;
            Uruguay.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(Uruguay);

            Country Guatemala = new(40, new DateTime(1821, 9, 15));
            Guatemala.Name = "Guatemala";
            Guatemala.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong GuatemalaPopAmount = 885000;
            Guatemala.Population.Remove(Guatemala.Population.Amount);
            Guatemala.Population.Add(GuatemalaPopAmount);
            Guatemala.Territory.Area =108889;
            Guatemala.Flag = ColumnFlagGenerator.GenerateAlternatingColumnsFlag("#4997D0", "#FFFFFF");


            Guatemala.Population.CulturesRatio.Reset(true);
            Guatemala.Population.CulturesRatio.Percentages[15] = 1;

            Guatemala.Population.ReligionsRatio.Reset(true);
            Guatemala.Population.ReligionsRatio.Percentages[0] = 1;

            Guatemala.Population.EmploymentRatio.Reset(true);
            Guatemala.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 885000 is about 0.00452.
            Guatemala.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Guatemala.Population.Amount);
            Guatemala.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)Guatemala.Population.Amount);
            Guatemala.ArmedForces = new MilitaryEquipment();
            Guatemala.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            Guatemala.ArmedForces.LargeShips.Amount[0] = 0;
            Guatemala.ArmedForces.MediumShips.Amount[0] = 5;
            Guatemala.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(Guatemala);

            Country El_Salvador = new(41, new DateTime(1821, 9, 15));
            El_Salvador.Name = "El Salvador";
            El_Salvador.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong El_SalvadorPopAmount = 801000;
            El_Salvador.Population.Remove(El_Salvador.Population.Amount);
            El_Salvador.Population.Add(El_SalvadorPopAmount);
            El_Salvador.Territory.Area = 21041;
            El_Salvador.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#0F47AF", "#FFFFFF", 9, "#E60000",
                44, 22);


            El_Salvador.Population.CulturesRatio.Reset(true);
            El_Salvador.Population.CulturesRatio.Percentages[15] = 1;

            El_Salvador.Population.ReligionsRatio.Reset(true);
            El_Salvador.Population.ReligionsRatio.Percentages[0] = 1;

            El_Salvador.Population.EmploymentRatio.Reset(true);
            El_Salvador.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 801000 is about 0.004994.
            El_Salvador.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)El_Salvador.Population.Amount);
            El_Salvador.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)El_Salvador.Population.Amount);
            El_Salvador.ArmedForces = new MilitaryEquipment();
            El_Salvador.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            El_Salvador.ArmedForces.LargeShips.Amount[0] = 0;
            El_Salvador.ArmedForces.MediumShips.Amount[0] = 5;
            El_Salvador.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(El_Salvador);

            Country Liberia = new(42, new DateTime(1847, 7, 26));
            Liberia.Name = "Liberia";
            Liberia.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong LiberiaPopAmount = 641000;
            Liberia.Population.Remove(Liberia.Population.Amount);
            Liberia.Population.Add(LiberiaPopAmount);
            Liberia.Territory.Area = 111369;
            Liberia.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#BF0A30", "#FFFFFF", 11, "#002868",
                45, 22.5);


            Liberia.Population.CulturesRatio.Reset(true);
            Liberia.Population.CulturesRatio.Percentages[3] = 1;

            Liberia.Population.ReligionsRatio.Reset(true);
            // 87 / 100 + 13 / 100 sums to 1.
            Liberia.Population.ReligionsRatio.Percentages[0] = (decimal)87/100;
            Liberia.Population.ReligionsRatio.Percentages[1] = (decimal)13/100;

            Liberia.Population.EmploymentRatio.Reset(true);
            Liberia.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 641000 is about 0.00624.
            Liberia.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Liberia.Population.Amount);
            Liberia.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)Liberia.Population.Amount);
            Liberia.ArmedForces = new MilitaryEquipment();
            Liberia.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            Liberia.ArmedForces.LargeShips.Amount[0] = 0;
            Liberia.ArmedForces.MediumShips.Amount[0] = 5;
            Liberia.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(Liberia);
            
            Country Paraguay = new(43, new DateTime(1811, 5,14));
            Paraguay.Name = "Paraguay";
            Paraguay.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong ParaguayPopAmount = 635600;
            Paraguay.Population.Remove(Paraguay.Population.Amount);
            Paraguay.Population.Add(ParaguayPopAmount);
            Paraguay.Territory.Area = 406752;
            Paraguay.Flag = RowFlagGenerator.GenerateRowsFlag(["#D52B1E", "#FFFFFF", "#0038A8"]);


            Paraguay.Population.CulturesRatio.Reset(true);
            Paraguay.Population.CulturesRatio.Percentages[15] = 1;

            Paraguay.Population.ReligionsRatio.Reset(true);
            Paraguay.Population.ReligionsRatio.Percentages[0] = 1;

            Paraguay.Population.EmploymentRatio.Reset(true);
            Paraguay.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 635600 is about 0.006293. The fold below then clears index 3.
            Paraguay.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Paraguay.Population.Amount);
            Paraguay.ArmedForces = new MilitaryEquipment();
            Paraguay.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            // Index 3 is folded into index 0 and zeroed. The total is unchanged.
            Paraguay.Population.EmploymentRatio.Percentages[0] += Paraguay.Population.EmploymentRatio.Percentages[3];
            Paraguay.Population.EmploymentRatio.Percentages[3] = 0;

            Paraguay.ArmedForces.SmallShips.Amount[0] = 0;
            Paraguay.ArmedForces.MediumShips.Amount[0] = 0;
            Paraguay.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Paraguay);

            Country Honduras = new(44, new DateTime(1821, 9, 15));
            Honduras.Name = "Spanish Honduras";
            Honduras.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong HondurasPopAmount = 543700;
            Honduras.Population.Remove(Honduras.Population.Amount);
            Honduras.Population.Add(HondurasPopAmount);
            Honduras.Territory.Area = 112492;
            Honduras.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#0073CF", "#FFFFFF");

            Honduras.Population.CulturesRatio.Reset(true);
            Honduras.Population.CulturesRatio.Percentages[15] = 1;

            Honduras.Population.ReligionsRatio.Reset(true);
            Honduras.Population.ReligionsRatio.Percentages[0] = 1;

            Honduras.Population.EmploymentRatio.Reset(true);
            Honduras.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 543700 is about 0.007357.
            Honduras.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Honduras.Population.Amount);
            Honduras.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)Honduras.Population.Amount);
            Honduras.ArmedForces = new MilitaryEquipment();
            Honduras.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            Honduras.ArmedForces.LargeShips.Amount[0] = 0;
            Honduras.ArmedForces.MediumShips.Amount[0] = 5;
            Honduras.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(Honduras);

            Country Muscat = new(45, new DateTime(1820, 1, 8));
            Muscat.Name = "Muscat and Oman";
            Muscat.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong MuscatPopAmount = 500000;
            Muscat.Population.Remove(Muscat.Population.Amount);
            Muscat.Population.Add(MuscatPopAmount);
            Muscat.Territory.Area = 212000;
            Muscat.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#DB161B");


            Muscat.Population.CulturesRatio.Reset(true);
            Muscat.Population.CulturesRatio.Percentages[4] = 1;

            Muscat.Population.ReligionsRatio.Reset(true);
            Muscat.Population.ReligionsRatio.Percentages[1] = 1;

            Muscat.Population.EmploymentRatio.Reset(true);
            Muscat.Population.EmploymentRatio.Percentages[0] = 1;
            // 4000 / 500000 is exactly 0.008, and the next line passes 0.0008.
            Muscat.Population.EmploymentRatio.Move(0, 2, (decimal)4000 / (decimal)Muscat.Population.Amount);
            Muscat.Population.EmploymentRatio.Move(0, 3, (decimal)400 / (decimal)Muscat.Population.Amount);
            Muscat.ArmedForces = new MilitaryEquipment();
            Muscat.ArmedForces.InfantryEquipment.Amount[0] = 5000;

            Muscat.ArmedForces.LargeShips.Amount[0] = 0;
            Muscat.ArmedForces.MediumShips.Amount[0] = 5;
            Muscat.ArmedForces.SmallShips.Amount[0] = 10;
            countries.Add(Muscat);

            Country Nicaragua = new(46, new DateTime(1821, 9, 15));
            Nicaragua.Name = "Nicaragua";
            Nicaragua.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong NicaraguaPopAmount = 429300;
            Nicaragua.Population.Remove(Nicaragua.Population.Amount);
            Nicaragua.Population.Add(NicaraguaPopAmount);
            Nicaragua.Territory.Area = 130375;
            Nicaragua.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#0067C6", "#FFFFFF");

            Nicaragua.Population.CulturesRatio.Reset(true);
            Nicaragua.Population.CulturesRatio.Percentages[15] = 1;

            Nicaragua.Population.ReligionsRatio.Reset(true);
            Nicaragua.Population.ReligionsRatio.Percentages[0] = 1;

            Nicaragua.Population.EmploymentRatio.Reset(true);
            Nicaragua.Population.EmploymentRatio.Percentages[0] = 1;
            // 400 / 429300 is about 0.000932, and the next line passes about 0.0000932. Only small
            // ships get a nonzero amount below.
            Nicaragua.Population.EmploymentRatio.Move(0, 2, (decimal)400 / (decimal)Nicaragua.Population.Amount);
            Nicaragua.Population.EmploymentRatio.Move(0, 3, (decimal)40 / (decimal)Nicaragua.Population.Amount);
            Nicaragua.ArmedForces = new MilitaryEquipment();
            Nicaragua.ArmedForces.InfantryEquipment.Amount[0] = 500;

            Nicaragua.ArmedForces.LargeShips.Amount[0] = 0;
            Nicaragua.ArmedForces.MediumShips.Amount[0] = 0;
            Nicaragua.ArmedForces.SmallShips.Amount[0] = 5;
            countries.Add(Nicaragua);

            // The constructor gets 48 here, and 47 is handed out further down.
            Country Montenegro = new(48, new DateTime(1852, 3, 13));
            Montenegro.Name = "Montenegro";
            Montenegro.Policies.ForeignPolicy = ForeignPolicy.Custom;
            ulong MontenegroPopAmount = 320000;
            Montenegro.Population.Remove(Montenegro.Population.Amount);
            Montenegro.Population.Add(MontenegroPopAmount);
            Montenegro.Territory.Area = 9475;
            Montenegro.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#D80514");


            Montenegro.Population.CulturesRatio.Reset(true);
            Montenegro.Population.CulturesRatio.Percentages[9] = 1;

            Montenegro.Population.ReligionsRatio.Reset(true);
            Montenegro.Population.ReligionsRatio.Percentages[0] = 1;

            Montenegro.Population.EmploymentRatio.Reset(true);
            Montenegro.Population.EmploymentRatio.Percentages[0] = 1;
            // 60000 / 320000 is exactly 0.1875, far above every other employment share in this
            // method.
            Montenegro.Population.EmploymentRatio.Move(0, 2, (decimal)60000 / (decimal)Montenegro.Population.Amount);
            Montenegro.ArmedForces = new MilitaryEquipment();
            // 10000 * 10 = 100000.
            Montenegro.ArmedForces.InfantryEquipment.Amount[0] = 10000*10;
            countries.Add(Montenegro);

            Country Luxembourg = new(49, new DateTime(1890, 11, 23));
            Luxembourg.Name = "Luxembourg";
            Luxembourg.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong LuxembourgPopAmount = 252000;
            Luxembourg.Population.Remove(Luxembourg.Population.Amount);
            Luxembourg.Population.Add(LuxembourgPopAmount);
            Luxembourg.Territory.Area = 2586.4;
            Luxembourg.Flag = RowFlagGenerator.GenerateRowsFlag(["#ED2939", "#FFFFFF", "#00A1DE"]);


            Luxembourg.Population.CulturesRatio.Reset(true);
            Luxembourg.Population.CulturesRatio.Percentages[8] = 1;

            Luxembourg.Population.ReligionsRatio.Reset(true);
            Luxembourg.Population.ReligionsRatio.Percentages[0] = 1;

            Luxembourg.Population.EmploymentRatio.Reset(true);
            Luxembourg.Population.EmploymentRatio.Percentages[0] = 1;
            // 400 / 252000 is about 0.001587.
            Luxembourg.Population.EmploymentRatio.Move(0, 2, (decimal)400 / (decimal)Luxembourg.Population.Amount);
            Luxembourg.ArmedForces = new MilitaryEquipment();
            Luxembourg.ArmedForces.InfantryEquipment.Amount[0] = 500;

            // Index 3 is folded into index 0 and zeroed.
            Luxembourg.Population.EmploymentRatio.Percentages[0] += Luxembourg.Population.EmploymentRatio.Percentages[3];
            Luxembourg.Population.EmploymentRatio.Percentages[3] = 0;

            Luxembourg.ArmedForces.SmallShips.Amount[0] = 0;
            Luxembourg.ArmedForces.MediumShips.Amount[0] = 0;
            Luxembourg.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Luxembourg);

            Country Monaco = new(50, new DateTime(1861, 1, 1));
            Monaco.Name = "Monaco";
            Monaco.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong McPopAmount = 19000;
            Monaco.Population.Remove(Monaco.Population.Amount);
            Monaco.Population.Add(McPopAmount);
            // A very small fractional Area. The next line passes a third numeric argument to the
            // row generator.
            Monaco.Territory.Area = 2.02;
            Monaco.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#CE1126", "#FFFFFF", 2);


            Monaco.Population.CulturesRatio.Reset(true);
            Monaco.Population.CulturesRatio.Percentages[9] = 1;

            Monaco.Population.ReligionsRatio.Reset(true);
            Monaco.Population.ReligionsRatio.Percentages[0] = 1;

            Monaco.Population.EmploymentRatio.Reset(true);
            Monaco.Population.EmploymentRatio.Percentages[0] = 1;
            // 40 / 19000 is about 0.002105. This block has no fold and writes no ship amounts.
            Monaco.Population.EmploymentRatio.Move(0, 2, (decimal)40 / (decimal)Monaco.Population.Amount);
            Monaco.ArmedForces = new MilitaryEquipment();
            Monaco.ArmedForces.InfantryEquipment.Amount[0] = 50;

            countries.Add(Monaco);

            Country San_Marino = new(51, new DateTime(301, 9, 3));
            San_Marino.Name = "San Marino";
            San_Marino.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong SmPopAmount = 11000;
            San_Marino.Population.Remove(San_Marino.Population.Amount);
            San_Marino.Population.Add(SmPopAmount);
            San_Marino.Territory.Area = 61.2;
            San_Marino.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#FFFFFF", "#5EB6E4", 2);


            San_Marino.Population.CulturesRatio.Reset(true);
            San_Marino.Population.CulturesRatio.Percentages[9] = 1;

            San_Marino.Population.ReligionsRatio.Reset(true);
            San_Marino.Population.ReligionsRatio.Percentages[0] = 1;

            San_Marino.Population.EmploymentRatio.Reset(true);
            San_Marino.Population.EmploymentRatio.Percentages[0] = 1;
            // 40 / 11000 is about 0.003636.
            San_Marino.Population.EmploymentRatio.Move(0, 2, (decimal)40 / (decimal)San_Marino.Population.Amount);
            San_Marino.ArmedForces = new MilitaryEquipment();
            San_Marino.ArmedForces.InfantryEquipment.Amount[0] = 50;

            // Index 3 is folded into index 0 and zeroed.
            San_Marino.Population.EmploymentRatio.Percentages[0] += San_Marino.Population.EmploymentRatio.Percentages[3];
            San_Marino.Population.EmploymentRatio.Percentages[3] = 0;

            San_Marino.ArmedForces.SmallShips.Amount[0] = 0;
            San_Marino.ArmedForces.MediumShips.Amount[0] = 0;
            San_Marino.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(San_Marino);

            Country Liechtenstein = new(52, new DateTime(1866, 8, 24));
            Liechtenstein.Name = "Liechtenstein";
            Liechtenstein.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong LiechtensteinPopAmount = 10000;
            Liechtenstein.Population.Remove(Liechtenstein.Population.Amount);
            Liechtenstein.Population.Add(LiechtensteinPopAmount);
            Liechtenstein.Territory.Area = 160;
            Liechtenstein.Flag = RowFlagGenerator.GenerateAlternatingRowsFlag("#002B7F", "#CE1126", 2);


            Liechtenstein.Population.CulturesRatio.Reset(true);
            Liechtenstein.Population.CulturesRatio.Percentages[9] = 1;

            Liechtenstein.Population.ReligionsRatio.Reset(true);
            Liechtenstein.Population.ReligionsRatio.Percentages[0] = 1;

            Liechtenstein.Population.EmploymentRatio.Reset(true);
            Liechtenstein.Population.EmploymentRatio.Percentages[0] = 1;
            // 40 / 10000 is exactly 0.004.
            Liechtenstein.Population.EmploymentRatio.Move(0, 2, (decimal)40 / (decimal)Liechtenstein.Population.Amount);
            Liechtenstein.ArmedForces = new MilitaryEquipment();
            Liechtenstein.ArmedForces.InfantryEquipment.Amount[0] = 50;

            // Index 3 is folded into index 0 and zeroed.
            Liechtenstein.Population.EmploymentRatio.Percentages[0] += Liechtenstein.Population.EmploymentRatio.Percentages[3];
            Liechtenstein.Population.EmploymentRatio.Percentages[3] = 0;

            Liechtenstein.ArmedForces.SmallShips.Amount[0] = 0;
            Liechtenstein.ArmedForces.MediumShips.Amount[0] = 0;
            Liechtenstein.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Liechtenstein);


            Country Andorra = new(53, new DateTime(1814, 1, 1));
            Andorra.Name = "Andorra";
            Andorra.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong AndorraPopAmount = 6000;
            Andorra.Population.Remove(Andorra.Population.Amount);
            Andorra.Population.Add(AndorraPopAmount);
            Andorra.Territory.Area = 467.63;
            Andorra.Flag = ColumnFlagGenerator.GenerateColumnsFlag(["#0018A8", "#FEDF00", "#D0103A"]);


            Andorra.Population.CulturesRatio.Reset(true);
            Andorra.Population.CulturesRatio.Percentages[9] = 1;

            Andorra.Population.ReligionsRatio.Reset(true);
            Andorra.Population.ReligionsRatio.Percentages[0] = 1;

            Andorra.Population.EmploymentRatio.Reset(true);
            Andorra.Population.EmploymentRatio.Percentages[0] = 1;
            // 4 / 6000 is about 0.000667. The infantry amount below is 5.
            Andorra.Population.EmploymentRatio.Move(0, 2, (decimal)4 / (decimal)Andorra.Population.Amount);
            Andorra.ArmedForces = new MilitaryEquipment();
            Andorra.ArmedForces.InfantryEquipment.Amount[0] = 5;

            // Index 3 is folded into index 0 and zeroed.
            Andorra.Population.EmploymentRatio.Percentages[0] += Andorra.Population.EmploymentRatio.Percentages[3];
            Andorra.Population.EmploymentRatio.Percentages[3] = 0;

            Andorra.ArmedForces.SmallShips.Amount[0] = 0;
            Andorra.ArmedForces.MediumShips.Amount[0] = 0;
            Andorra.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Andorra);

            Country Tavolara = new(54, new DateTime(1836, 1, 1));
            Tavolara.Name = "Tavolara";
            Tavolara.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            // The smallest population in the list.
            ulong TavolaraPopAmount = 55;
            Tavolara.Population.Remove(Tavolara.Population.Amount);
            Tavolara.Population.Add(TavolaraPopAmount);
            Tavolara.Territory.Area = 5;
            Tavolara.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#FFFFFF");


            Tavolara.Population.CulturesRatio.Reset(true);
            Tavolara.Population.CulturesRatio.Percentages[9] = 1;

            Tavolara.Population.ReligionsRatio.Reset(true);
            Tavolara.Population.ReligionsRatio.Percentages[0] = 1;

            Tavolara.Population.EmploymentRatio.Reset(true);
            // The employment table is reset and index 0 set to 1 with no Move call. A fresh
            // MilitaryEquipment is assigned and nothing is written to it.
            Tavolara.Population.EmploymentRatio.Percentages[0] = 1;
            Tavolara.ArmedForces = new MilitaryEquipment();
            countries.Add(Tavolara);

            Country Sokoto = new(55, new DateTime(1897, 10, 1));
            Sokoto.Name = "Sokoto Caliphate";
            Sokoto.Policies.ForeignPolicy = ForeignPolicy.Custom;
            // Next(10000000, 20000000) yields 10000000 to 19999999. The int result is never
            // negative, so the ulong cast keeps its value. This block writes no employment table
            // and no ArmedForces, so both keep the constructor's state.
            ulong SokotoPopAmount = (ulong)Globals.Rnd.Next(10000000, 20000000);
            Sokoto.Population.Remove(Sokoto.Population.Amount);
            Sokoto.Population.Add(SokotoPopAmount);
            Sokoto.Territory.Area = 2200000;
            Sokoto.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#008651");


            Sokoto.Population.CulturesRatio.Reset(true);
            Sokoto.Population.CulturesRatio.Percentages[3] = 1;

            Sokoto.Population.ReligionsRatio.Reset(true);
            // 0.9 + 0.1 sums to 1.
            Sokoto.Population.ReligionsRatio.Percentages[1] = (decimal)9 / 10;
            Sokoto.Population.ReligionsRatio.Percentages[0] = (decimal)1 / 10;
            countries.Add(Sokoto);

            // This entry gets 47, the number skipped in the list order above.
            Country Orange = new(47, new DateTime(1854, 2, 23));
            Orange.Name = "Orange Free State";
            Orange.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong OrangePopAmount = 400000;
            Orange.Population.Remove(Orange.Population.Amount);
            Orange.Population.Add(OrangePopAmount);
            Orange.Territory.Area = 181299;
            Orange.Infamy = 10;
            Orange.WarLevel = 5;
            // 10 * 0.25 = 2.5.
            Orange.Territory.InfrastructureLevel = 10 * 0.25;
            Orange.Flag = CustomFlagGenerator.GenerateStripedWithSquareFlag("#FFFFFF", "#FF8400", 7, "#CE1126", 42, 33);

            Orange.Population.CulturesRatio.Reset(true);
            Orange.Population.CulturesRatio.Percentages[8] = (decimal)50 / 100;
            Orange.Population.CulturesRatio.Percentages[2] = (decimal)50 / 100;

            Orange.Population.ReligionsRatio.Reset(true);
            Orange.Population.ReligionsRatio.Percentages[0] = 1;

            Orange.Population.EmploymentRatio.Reset(true);
            Orange.Population.EmploymentRatio.Percentages[0] = 1;
            // 400 / 400000 is exactly 0.001.
            Orange.Population.EmploymentRatio.Move(0, 2, (decimal)400 / (decimal)Orange.Population.Amount);
            Orange.ArmedForces = new MilitaryEquipment();
            // 50 * 10 = 500.
            Orange.ArmedForces.InfantryEquipment.Amount[0] = 50 * 10;

            // Index 3 is folded into index 0 and zeroed.
            Orange.Population.EmploymentRatio.Percentages[0] += Orange.Population.EmploymentRatio.Percentages[3];
            Orange.Population.EmploymentRatio.Percentages[3] = 0;

            Orange.ArmedForces.SmallShips.Amount[0] = 0;
            Orange.ArmedForces.MediumShips.Amount[0] = 0;
            Orange.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Orange);

            Country Abuja = new(56, new DateTime(1804, 1, 1));
            Abuja.Name = "Abuja Emirate";
            Abuja.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            // The population is drawn from 50000 to 99999 on each call. This block sets no Flag,
            // so it keeps the constructor's.
            ulong AbujaPopAmount = (ulong)Globals.Rnd.Next(50000, 100000);
            Abuja.Population.Remove(Abuja.Population.Amount);
            Abuja.Population.Add(AbujaPopAmount);
            Abuja.Territory.Area = 2978;

            Abuja.Population.CulturesRatio.Reset(true);
            Abuja.Population.CulturesRatio.Percentages[3] = 1;

            Abuja.Population.ReligionsRatio.Reset(true);
            Abuja.Population.ReligionsRatio.Percentages[1] = 1;

            Abuja.Population.EmploymentRatio.Percentages[0] += Abuja.Population.EmploymentRatio.Percentages[3];
            Abuja.Population.EmploymentRatio.Percentages[3] = 0;

            Abuja.ArmedForces.SmallShips.Amount[0] = 0;
            Abuja.ArmedForces.MediumShips.Amount[0] = 0;
            Abuja.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(Abuja);

            Country Aceh = new(57, new DateTime(1456, 1, 1));
            Aceh.Name = "Sultanate of Aceh";
            Aceh.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            // The population is drawn from 500000 to 999999. The Flag is assigned before the
            // population here. The two do not depend on each other.
            ulong AcehPopAmount = (ulong)Globals.Rnd.Next(500000, 1000000);
            Aceh.Flag = BaseFlagGenerator.GenerateSingleColorFlag("#EE2E34");
            Aceh.Population.Remove(Aceh.Population.Amount);
            Aceh.Population.Add(AcehPopAmount);
            Aceh.Territory.Area = 57365;

            Aceh.Population.CulturesRatio.Reset(true);
            Aceh.Population.CulturesRatio.Percentages[7] = 1;

            Aceh.Population.ReligionsRatio.Reset(true);
            Aceh.Population.ReligionsRatio.Percentages[1] = 1;
            countries.Add(Aceh);

            Country South_African_Republic = new(58, new DateTime(1852, 1, 17));
            South_African_Republic.Name = "South African Republic";
            South_African_Republic.Policies.ForeignPolicy = ForeignPolicy.Isolationist;
            ulong South_African_RepublicPopAmount = 900000;
            South_African_Republic.Population.Remove(South_African_Republic.Population.Amount);
            South_African_Republic.Population.Add(South_African_RepublicPopAmount);
            South_African_Republic.Territory.Area = 191789;
            South_African_Republic.Infamy = 10;
            South_African_Republic.WarLevel = 5;
            // 10 * 0.25 = 2.5.
            South_African_Republic.Territory.InfrastructureLevel = 10 * 0.25;
            // The call's four colour arguments continue over the next two lines.
            South_African_Republic.Flag = CustomFlagGenerator.GenerateThreeRowsOneColumnFlag(
                "#ce1126", "#FFFFFF",
                "#003884", "#007a4d");

            South_African_Republic.Population.CulturesRatio.Reset(true);
            // 0.3 + 0.7 sums to 1.
            South_African_Republic.Population.CulturesRatio.Percentages[8] = (decimal)3 / 10;
            South_African_Republic.Population.CulturesRatio.Percentages[2] = (decimal)7 / 10;

            South_African_Republic.Population.ReligionsRatio.Reset(true);
            South_African_Republic.Population.ReligionsRatio.Percentages[0] = 1;

            South_African_Republic.Population.EmploymentRatio.Reset(true);
            South_African_Republic.Population.EmploymentRatio.Percentages[0] = 1;
            // 400 / 900000 is about 0.000444.
            South_African_Republic.Population.EmploymentRatio.Move(0, 2, (decimal)400 / (decimal)South_African_Republic.Population.Amount);
            South_African_Republic.ArmedForces = new MilitaryEquipment();
            South_African_Republic.ArmedForces.InfantryEquipment.Amount[0] = 500;


            // Index 3 is folded into index 0 and zeroed.
            South_African_Republic.Population.EmploymentRatio.Percentages[0] += South_African_Republic.Population.EmploymentRatio.Percentages[3];
            South_African_Republic.Population.EmploymentRatio.Percentages[3] = 0;

            South_African_Republic.ArmedForces.SmallShips.Amount[0] = 0;
            South_African_Republic.ArmedForces.MediumShips.Amount[0] = 0;
            South_African_Republic.ArmedForces.LargeShips.Amount[0] = 0;
            countries.Add(South_African_Republic);

            // Returns the list built above. Each Country is added through its ICountry interface,
            // in block order.
            return countries;
        }
    }
}
