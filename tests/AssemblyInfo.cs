using Xunit;

// The screens' tests answer modal dialogs by looking through Application.OpenForms, which every
// test thread shares; run one test at a time so that no test answers another's dialog.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
