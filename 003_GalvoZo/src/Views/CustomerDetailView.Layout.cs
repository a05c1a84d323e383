/*
 * Builds the customer detail page in code. Section buttons sit above a login grid and a scrolling
 * billing grid, both made of caption and value rows. The values are bound by path to the binding
 * context, and the named elements are registered in the page's name scope.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace GalvoZo.Views;

public partial class CustomerDetailView : ContentPage
{
    private Button btnLoginDetail;
    private Button btnBillingProfile;
    private Button btnBillingSummary;
    private Grid frameLoginDetail;
    private ScrollView frameBillingProfile;
    private Grid billingProfileGrid;

    [MemberNotNull(nameof(btnLoginDetail))]
    [MemberNotNull(nameof(btnBillingProfile))]
    [MemberNotNull(nameof(btnBillingSummary))]
    [MemberNotNull(nameof(frameLoginDetail))]
    [MemberNotNull(nameof(frameBillingProfile))]
    [MemberNotNull(nameof(billingProfileGrid))]
    private void InitializeComponent()
    {
        static object Resource(string key) => Application.Current!.Resources[key];

        btnLoginDetail = new Button();
        btnBillingProfile = new Button();
        btnBillingSummary = new Button();
        frameLoginDetail = new Grid();
        frameBillingProfile = new ScrollView();
        billingProfileGrid = new Grid();

        INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("btnLoginDetail", btnLoginDetail);
        if (btnLoginDetail.StyleId is null) btnLoginDetail.StyleId = "btnLoginDetail";
        nameScope.RegisterName("btnBillingProfile", btnBillingProfile);
        if (btnBillingProfile.StyleId is null) btnBillingProfile.StyleId = "btnBillingProfile";
        nameScope.RegisterName("btnBillingSummary", btnBillingSummary);
        if (btnBillingSummary.StyleId is null) btnBillingSummary.StyleId = "btnBillingSummary";
        nameScope.RegisterName("frameLoginDetail", frameLoginDetail);
        if (frameLoginDetail.StyleId is null) frameLoginDetail.StyleId = "frameLoginDetail";
        nameScope.RegisterName("frameBillingProfile", frameBillingProfile);
        if (frameBillingProfile.StyleId is null) frameBillingProfile.StyleId = "frameBillingProfile";
        nameScope.RegisterName("billingProfileGrid", billingProfileGrid);
        if (billingProfileGrid.StyleId is null) billingProfileGrid.StyleId = "billingProfileGrid";

        this.SetAppTheme<object>(VisualElement.BackgroundProperty,
            Resource("WindowBackGroundLightModeColor"),
            Resource("WindowBackGroundDarkModeColor"));
        Shell.SetTabBarIsVisible(this, false);
        Title = "Customer Detail";

        var rootLayout = new VerticalStackLayout { Margin = new Thickness(12, 12, 12, 0) };

        // Section buttons
        var tabScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal };
        var tabButtons = new HorizontalStackLayout { IsVisible = true };

        btnLoginDetail.IsEnabled = false;
        btnLoginDetail.Text = "Login Detail";
        btnLoginDetail.Clicked += btnLoginDetail_Clicked;
        btnLoginDetail.CornerRadius = 0;
        tabButtons.Children.Add(btnLoginDetail);

        btnBillingProfile.Margin = new Thickness(5, 0, 0, 0);
        btnBillingProfile.Text = "Billing Profile";
        btnBillingProfile.Clicked += btnBillingProfile_Clicked;
        btnBillingProfile.CornerRadius = 0;
        tabButtons.Children.Add(btnBillingProfile);

        btnBillingSummary.Margin = new Thickness(5, 0, 0, 0);
        btnBillingSummary.Text = "Billing Summary";
        btnBillingSummary.SetBinding(VisualElement.IsVisibleProperty, "ShouldDistributorSeeThisCustomerBillingProfile");
        btnBillingSummary.SetBinding(Button.CommandProperty, "BtnSummaryClickedCommand");
        btnBillingSummary.CornerRadius = 0;
        tabButtons.Children.Add(btnBillingSummary);

        tabScroll.Content = tabButtons;
        rootLayout.Children.Add(tabScroll);

        // Login detail section
        frameLoginDetail.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star));
        frameLoginDetail.ColumnDefinitions = new ColumnDefinitionCollection(
            new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
            new ColumnDefinition(GridLength.Star));
        frameLoginDetail.RowSpacing = 10;

        var prefixCaption = new Label { Text = "Prefix", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(prefixCaption, 0, 1);
        var prefixValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        prefixValue.SetBinding(Label.TextProperty, "SelectedCustomer.Prefix");
        frameLoginDetail.Add(prefixValue, 1, 1);

        var firstNameCaption = new Label { Text = "First Name", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(firstNameCaption, 0, 2);
        var firstNameValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        firstNameValue.SetBinding(Label.TextProperty, "SelectedCustomer.FirstName");
        frameLoginDetail.Add(firstNameValue, 1, 2);

        var lastNameCaption = new Label { Text = "Last Name", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(lastNameCaption, 0, 3);
        var lastNameValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        lastNameValue.SetBinding(Label.TextProperty, "SelectedCustomer.LastName");
        frameLoginDetail.Add(lastNameValue, 1, 3);

        var emailCaption = new Label { Text = "Email Address", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(emailCaption, 0, 4);
        var emailValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        emailValue.SetBinding(Label.TextProperty, "SelectedCustomer.Email");
        frameLoginDetail.Add(emailValue, 1, 4);

        var loginIdCaption = new Label { Text = "Login ID", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(loginIdCaption, 0, 5);
        var loginIdValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        loginIdValue.SetBinding(Label.TextProperty, "SelectedCustomer.LoginID");
        frameLoginDetail.Add(loginIdValue, 1, 5);

        var accountManagerCaption = new Label { Text = "Account Manager", Style = (Style)Resource("BridaliaContentLabel") };
        accountManagerCaption.SetBinding(VisualElement.IsVisibleProperty, "ShowAccountManager");
        frameLoginDetail.Add(accountManagerCaption, 0, 6);
        var accountManagerValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        accountManagerValue.SetBinding(Label.TextProperty, "SelectedCustomer.AccountManager");
        accountManagerValue.SetBinding(VisualElement.IsVisibleProperty, "ShowAccountManager");
        frameLoginDetail.Add(accountManagerValue, 1, 6);

        var userTypeCaption = new Label { Text = "User Type", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(userTypeCaption, 0, 7);
        var userTypeValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        userTypeValue.SetBinding(Label.TextProperty, "SelectedCustomer.UserTypeDetail");
        frameLoginDetail.Add(userTypeValue, 1, 7);

        var confirmationCaption = new Label { Text = "Login Confirmation Email", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(confirmationCaption, 0, 8);
        var confirmationCheckBox = new CheckBox { IsEnabled = false, HorizontalOptions = LayoutOptions.Start };
        confirmationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SelectedCustomer.ShouldSendLoginConfirmationEmail");
        frameLoginDetail.Add(confirmationCheckBox, 1, 8);

        var lastLoginCaption = new Label { Text = "Last Login", Style = (Style)Resource("BridaliaContentLabel") };
        frameLoginDetail.Add(lastLoginCaption, 0, 9);
        var lastLoginValue = new Label { FontSize = 15, Style = (Style)Resource("BridaliaContentValue") };
        lastLoginValue.SetBinding(Label.TextProperty, "SelectedCustomer.LastLogin");
        frameLoginDetail.Add(lastLoginValue, 1, 9);

        var loginFooter = new VerticalStackLayout();
        Grid.SetColumnSpan(loginFooter, 2);
        loginFooter.Children.Add(new Border { HeightRequest = 1 });
        var loginCreatedByOn = new Label { Style = (Style)Resource("BridaliaContentCaption") };
        loginCreatedByOn.SetBinding(Label.TextProperty, "CreatedByOnStr");
        loginFooter.Children.Add(loginCreatedByOn);
        frameLoginDetail.Add(loginFooter, 0, 10);

        rootLayout.Children.Add(frameLoginDetail);

        // Billing profile section
        billingProfileGrid.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Star));
        billingProfileGrid.ColumnDefinitions = new ColumnDefinitionCollection(
            new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
            new ColumnDefinition(GridLength.Star));
        billingProfileGrid.RowSpacing = 10;

        var billingManagerCaption = new Label { Text = "Account Manager", Style = (Style)Resource("BridaliaContentLabel") };
        billingManagerCaption.SetBinding(VisualElement.IsVisibleProperty, "ShowAccountManager");
        billingProfileGrid.Add(billingManagerCaption, 0, 1);
        var billingManagerValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        billingManagerValue.SetBinding(Label.TextProperty, "SelectedCustomer.AccountManager");
        billingManagerValue.SetBinding(VisualElement.IsVisibleProperty, "ShowAccountManager");
        billingProfileGrid.Add(billingManagerValue, 1, 1);

        var billingLoginIdCaption = new Label { Text = "Login ID", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(billingLoginIdCaption, 0, 2);
        var billingLoginIdValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        billingLoginIdValue.SetBinding(Label.TextProperty, "SelectedCustomer.LoginID");
        billingProfileGrid.Add(billingLoginIdValue, 1, 2);

        var accountTypeCaption = new Label { Text = "Billing Account Type", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(accountTypeCaption, 0, 3);
        var accountTypeValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        accountTypeValue.SetBinding(Label.TextProperty, "SelectedCustomer.UserTypeDetail");
        billingProfileGrid.Add(accountTypeValue, 1, 3);

        var accountStatusCaption = new Label { Text = "Account Status", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(accountStatusCaption, 0, 4);
        var accountStatusValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        accountStatusValue.SetBinding(Label.TextProperty, "UserProfile.AccountStatus");
        billingProfileGrid.Add(accountStatusValue, 1, 4);

        var companyNameCaption = new Label { Text = "Company Name", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(companyNameCaption, 0, 5);
        var companyNameValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        companyNameValue.SetBinding(Label.TextProperty, "UserProfile.CompanyName");
        billingProfileGrid.Add(companyNameValue, 1, 5);

        var addressLine1Caption = new Label { Text = "Address Line 1", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(addressLine1Caption, 0, 6);
        var addressLine1Value = new Label { Style = (Style)Resource("BridaliaContentValue") };
        addressLine1Value.SetBinding(Label.TextProperty, "UserProfile.AddressLine1");
        billingProfileGrid.Add(addressLine1Value, 1, 6);

        var addressLine2Caption = new Label { Text = "Address Line 2", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(addressLine2Caption, 0, 7);
        var addressLine2Value = new Label { Style = (Style)Resource("BridaliaContentValue") };
        addressLine2Value.SetBinding(Label.TextProperty, "UserProfile.AddressLine2");
        billingProfileGrid.Add(addressLine2Value, 1, 7);

        var cityCaption = new Label { Text = "City", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(cityCaption, 0, 8);
        var cityValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        cityValue.SetBinding(Label.TextProperty, "UserProfile.City");
        billingProfileGrid.Add(cityValue, 1, 8);

        var stateCaption = new Label { Text = "State", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(stateCaption, 0, 9);
        var stateValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        stateValue.SetBinding(Label.TextProperty, "UserProfile.State");
        billingProfileGrid.Add(stateValue, 1, 9);

        var countryCaption = new Label { Text = "Country", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(countryCaption, 0, 10);
        var countryValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        countryValue.SetBinding(Label.TextProperty, "UserProfile.Country");
        billingProfileGrid.Add(countryValue, 1, 10);

        var postalCodeCaption = new Label { Text = "ZIP/Postal Code", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(postalCodeCaption, 0, 11);
        var postalCodeValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        postalCodeValue.SetBinding(Label.TextProperty, "UserProfile.PostalCode");
        billingProfileGrid.Add(postalCodeValue, 1, 11);

        var websiteCaption = new Label { Text = "Company Website", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(websiteCaption, 0, 12);
        var websiteValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        websiteValue.SetBinding(Label.TextProperty, "UserProfile.CompanyWebsite");
        billingProfileGrid.Add(websiteValue, 1, 12);

        var criticalLimitCaption = new Label { Text = "BRIDALIA Airtimes Critical Limit", Style = (Style)Resource("BridaliaContentLabel") };
        billingProfileGrid.Add(criticalLimitCaption, 0, 13);
        var criticalLimitValue = new Label { Style = (Style)Resource("BridaliaContentValue") };
        criticalLimitValue.SetBinding(Label.TextProperty, "UserProfile.CriticalLimit");
        billingProfileGrid.Add(criticalLimitValue, 1, 13);

        var billingFooter = new VerticalStackLayout();
        Grid.SetColumnSpan(billingFooter, 2);
        billingFooter.Children.Add(new Border { HeightRequest = 1 });
        var billingCreatedByOn = new Label { Style = (Style)Resource("BridaliaContentCaption") };
        billingCreatedByOn.SetBinding(Label.TextProperty, "CreatedByOnStr");
        billingFooter.Children.Add(billingCreatedByOn);
        billingProfileGrid.Add(billingFooter, 0, 16);

        frameBillingProfile.Content = billingProfileGrid;
        rootLayout.Children.Add(frameBillingProfile);

        Content = rootLayout;
    }
}
