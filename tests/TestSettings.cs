// The program keeps shared statics (PmsConsts.ValidationInfo, CaSnValue, AppHelper's settings):
// test classes run one after another so they don't disturb each other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
